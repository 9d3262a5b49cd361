using UnityEngine;
using System.Collections;

public class dogBark : MonoBehaviour {


	void Start () {
		// start the coroutine when the program is executed
		StartCoroutine(barkingDog());
	}
	void Update () {

	}
	
	// make a coroutine
	IEnumerator barkingDog(){
		// An endless loop that stops only when the object is disabled or destroyed: 7 seconds
		// muted, then 1 second audible.
		while (true) {
			
			// disable the sound 
			print("waiting");
			GetComponent<AudioSource>().enabled = false ;
			yield return new WaitForSeconds(7);

			// active the sound again
			print("done waiting");
			// Re-enabling the AudioSource replays its clip only if Play On Awake is set.
			GetComponent<AudioSource>().enabled = true ;
			yield return new WaitForSeconds(1);
		}
	}
}
