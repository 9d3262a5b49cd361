/*
 * Switches this object's AudioSource off or on when called; disabling it stops its playback.
 */
using UnityEngine;

public class playAndStop : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
		
	}

	public void playSoundOFF(){
		GetComponent<AudioSource>().enabled = false ;
	}
	public void playSoundON(){
		GetComponent<AudioSource>().enabled = true ;
	}
}
