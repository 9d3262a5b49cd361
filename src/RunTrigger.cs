using UnityEngine;
using System.Collections;
using SWS;

/// <summary>
/// When a runner enters this trigger, it starts its walk animation and raises its spline speed
/// after two seconds.
/// </summary>
public class RunTrigger : MonoBehaviour {
	GameObject temp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter (Collider col)
    {
		    if(col.transform.root.tag=="Runner"){
                temp = col.transform.gameObject;
                StartCoroutine(waitForJump());
            }
            
        }
    /// <summary>
    /// temp holds only the latest runner, so a second runner entering within two seconds makes both
    /// coroutines change that one.
    /// </summary>
    IEnumerator waitForJump()
    {
        temp.GetComponent<Animator>().SetBool("walkBool", true);
        yield return new WaitForSeconds(2f);
        temp.GetComponent<splineMove>().ChangeSpeed(6.5f);
    }
}
