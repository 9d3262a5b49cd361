/*
 * On Level02 finds "culprit level 2" and turns this object toward it every frame.
 */
using UnityEngine;

public class SimpleLookAt : MonoBehaviour {

	private Transform target;

	void  Start (){
		if(Application.loadedLevelName == "Level02")
			target = GameObject.Find("culprit level 2").transform;

	}
 	

 	void  Update (){
 		transform.LookAt(target);
	}
}
