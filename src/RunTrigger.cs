using UnityEngine;
using System.Collections;
using SWS;

/// <summary>
/// When a runner enters this trigger, it starts its walk animation and raises its spline speed
/// after two seconds.
/// </summary>
public class RunTrigger : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter (Collider col)
    {
		    if(col.transform.root.tag=="Runner"){
                StartCoroutine(waitForJump(col.transform.gameObject));
            }
            
        }
    /// <summary>
    /// Each coroutine is handed its own runner, so a second runner entering within two seconds does
    /// not take the first one's speed change.
    /// </summary>
    IEnumerator waitForJump(GameObject runner)
    {
        runner.GetComponent<Animator>().SetBool("walkBool", true);
        yield return new WaitForSeconds(2f);
        runner.GetComponent<splineMove>().ChangeSpeed(6.5f);
    }
}
