/*
 * Turns its object each frame to face target, which newTarget replaces at runtime.
 */
using UnityEngine;

public class TargetLookAt : MonoBehaviour {

	public Transform target;
	
	
	void  Start (){
	}
 	

 	void  Update (){
 		transform.LookAt(target);


	}
	public void newTarget(Transform newTar ){
		target = newTar;
	}
}
