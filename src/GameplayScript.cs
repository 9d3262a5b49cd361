using UnityEngine;

/// <summary>
/// On "Gameplay Script": holds the level's HUD objects and gameplay sounds, which the capture, fail,
/// bag and station scripts hide, show and stop.
/// </summary>
public class GameplayScript : MonoBehaviour {

	public GameObject[] hudObjects;
	public AudioSource[] gameplaySounds;

	public void hideAll(){
		foreach (GameObject hud in hudObjects) {
			hud.SetActive (false);
		}
	}

	public void showAll(){
		foreach (GameObject hud in hudObjects) {
			hud.SetActive (true);
		}
	}

	/// <summary>
	/// The defuse view of levels 7 and 10 hides the same HUD; LevelComplete shows its own defuse UI.
	/// </summary>
	public void hideAll7(){
		hideAll ();
	}

	public void StopAllAudio(){
		foreach (AudioSource sound in gameplaySounds) {
			sound.enabled = false;
		}
	}
}
