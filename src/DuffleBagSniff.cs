/*
 * Plays a dog-sniff cutscene when the player reaches this trigger, then closes it when okPressed
 * is called. On entry, in scenes Level07old, Level16, Level05, Level07, Level10 or Level13, it
 * hides the gameplay UI, switches to that scene's camera and plays the dog's "Smell" clip. When
 * the clip ends, waitForDuffle shows objReturn and dogDuffle. okPressed turns the same camera off,
 * shows levelComplete, restores the UI and deactivates this trigger object.
 */
using UnityEngine;
using System.Collections;

public class DuffleBagSniff : MonoBehaviour {

	public GameObject dog;
	public GameObject dogDuffle;
	public GameObject objReturn;
	public GameObject levelComplete;
	public GameObject buttons;

	void OnTriggerEnter(Collider col){
	

		// Only the root's tag is checked, so any child collider of the player counts. The
		// scene-name tests don't overlap, so at most one branch runs per entry, and in other
		// scenes nothing happens.
		if(col.transform.root.tag == "Player"){
			if(Application.loadedLevelName == "Level07old" || Application.loadedLevelName == "Level16"){
			GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
			GameObject.Find ("level 3 start camera").GetComponent<Camera>().enabled = true;
			// Stop before Play restarts "Smell" from its first frame, so the wait in waitForDuffle
			// lines up with the whole clip even on a repeat entry.
			dog.animation.Stop();
			dog.animation.Play ("Smell");
			StartCoroutine(waitForDuffle());
			}
			if(Application.loadedLevelName == "Level05" || Application.loadedLevelName == "Level07")
			{

				GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
				GameObject.Find ("Level 7 Bomb").GetComponent<Camera>().enabled = true;
				   dog.animation.Stop();
				dog.animation.Play ("Smell");
				StartCoroutine(waitForDuffle());

			
			}

			if(Application.loadedLevelName == "Level10" || Application.loadedLevelName == "Level13")
			{
				
				GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
				GameObject.Find ("Level 10 Bomb").GetComponent<Camera>().enabled = true;
				dog.animation.Stop();
				dog.animation.Play ("Smell");
				StartCoroutine(waitForDuffle());
				
				
			}
			
			
		}
	}

	IEnumerator waitForDuffle(){
		
		// Waits for the length of the "Smell" clip in scaled game time before showing the duffle
		// objects.
		yield return new WaitForSeconds(dog.animation["Smell"].length);
		
		objReturn.SetActive(true);
		
		dogDuffle.SetActive(true);
	}

	/// <summary>
	/// Picks its branch by the same scene names as OnTriggerEnter, so it undoes exactly the camera
	/// that entry enabled.
	/// </summary>
	public void okPressed(){

		if(Application.loadedLevelName == "Level07old" || Application.loadedLevelName == "Level16"){
			GameObject.Find ("level 3 start camera").GetComponent<Camera>().enabled = false;
			objReturn.SetActive(false);
			levelComplete.SetActive(true);
			GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().showAll();
			// Deactivating this object stops further trigger entries. The lines after it in this
			// call still run, so the arrow retarget below still happens.
			gameObject.SetActive(false);
			GameObject.Find("Runner Arrow").GetComponent<TargetLookAt>().newTarget(GameObject.Find ("LevelComplete").transform);
		}

		if(Application.loadedLevelName == "Level05" || Application.loadedLevelName == "Level07")
		{
			
			GameObject.Find ("Level 7 Bomb").GetComponent<Camera>().enabled = false;
			objReturn.SetActive(false);
			levelComplete.SetActive(true);
			GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().showAll();
			gameObject.SetActive(false);
			GameObject.Find("Runner Arrow").GetComponent<TargetLookAt>().newTarget(GameObject.Find ("LevelComplete").transform);
			
			
		}
		
		if(Application.loadedLevelName == "Level10" || Application.loadedLevelName == "Level13")
		{
			
			// The Level10/Level13 branch leaves the "Runner Arrow" target unchanged.
			GameObject.Find ("Level 10 Bomb").GetComponent<Camera>().enabled = false;
			objReturn.SetActive(false);
			levelComplete.SetActive(true);
			GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().showAll();
			gameObject.SetActive(false);
		}
	}
}
