/*
 * Moves the object along its own forward axis at trainSpeed units per second.
 */
using UnityEngine;

public class TrainMovement : MonoBehaviour {
	
	public float trainSpeed;
	
	void Start () {
		
		
	
	}
	
	
	void Update () {
		transform.Translate(0,0,Time.deltaTime*trainSpeed);
	}
}
