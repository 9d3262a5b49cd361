/*
 * On Level01 or Level10, shows that level's tutorial object for two seconds and then hides it;
 * other scenes do nothing.
 */
using UnityEngine;
using System.Collections;

public class TutorialTextScript : MonoBehaviour {
	
	public GameObject level1, level10;

	// Use this for initialization
	void Start () {
		
		if(Application.loadedLevelName =="Level01"){
			print("level 1 cour called");
			StartCoroutine(level1Coroutine());
		}
		
		
		if(Application.loadedLevelName =="Level10"){
			StartCoroutine(level10Coroutine());
		}
	}
	
	IEnumerator level1Coroutine(){
		print("in level 1 cour called");
		level1.SetActive(true);
		// Scaled time: if Time.timeScale is 0 the text stays up until time resumes.
		yield return new WaitForSeconds(2.0f);
		level1.SetActive(false);
	}
	
	IEnumerator level10Coroutine(){
		
		level10.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		level10.SetActive(false);
	}
}
