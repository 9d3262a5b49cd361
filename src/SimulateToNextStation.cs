/*
 * When the runner enters this trigger, the metro's Animator starts, the gameplay UI is hidden,
 * Runner is swapped for insideRunner, and a fail camera and secObj are shown. okPressed undoes the
 * camera, secObj and hidden UI, then activates runner2 and points the Runner Arrow at
 * Prisoner_02-2.
 */
using UnityEngine;

public class SimulateToNextStation : MonoBehaviour {
	
	public GameObject dog,Runner,insideRunner,secObj,metro,runner2;

	void OnTriggerEnter(Collider col){
		
		// Testing the root's tag lets any child collider of the runner set this off.
		if(col.transform.root.tag == "Runner"){
		
			metro.GetComponent<Animator>().enabled = true;
			GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
			Runner.SetActive(false);
			insideRunner.SetActive(true);
			GameObject.Find("culpCamerafail").GetComponent<Camera>().enabled = true;
			dog.animation.Stop();
			dog.animation.Play("idle");
			Runner.GetComponent<Animator>().SetBool("idled",true);
			// A yaw of 360 degrees faces the same way as 0.
			Runner.transform.eulerAngles = new Vector3(0,360,0);
			secObj.SetActive(true);
		}		
	}

	public void okPressed(){

		GameObject.Find("culpCamerafail").GetComponent<Camera>().enabled = false;
		secObj.SetActive(false);
		GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().showAll();
		runner2.SetActive(true);
		GameObject.Find("Runner Arrow").GetComponent<TargetLookAt>().newTarget(GameObject.Find("Prisoner_02-2").transform);
	}
}
