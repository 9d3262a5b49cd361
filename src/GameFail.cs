/*
 * Runs the level-fail sequence for several scenes along two paths. GameFailedLevel7 sets once, and
 * the next Update runs the fail branch for Level07old, Level02, Level10 or Level11. A
 * "Runner"-tagged collider entering the trigger runs it instead for Level01, Level12, Level04,
 * Level05, Level06 or Level07, starting the metro animator and the fail camera. Each path mutes
 * "GP", turns on "level fail" audio, requests an ad, hides the gameplay UI, shows failDailog and
 * logs a ConsoliAds screen. OnTriggerExit halts the culprit's spline movement.
 */
using UnityEngine;
using System.Collections;

public class GameFail : MonoBehaviour {

	public GameObject failDailog;
	public GameObject culprit;
	public GameObject metro;
	/// <summary>
	/// Set only by GameFailedLevel7 and cleared inside the Update branch that acts on it. In a
	/// scene that none of the four Update branches names, it stays true.
	/// </summary>
	private bool once;
	/// <summary>
	/// Shared by both fail paths, so only the first fail of this component's lifetime shows an ad.
	/// </summary>
	private bool adsOnce = false;
	// Use this for initialization
	void Start () {
			// once starts as the default false, so this logs false unless GameFailedLevel7 ran
			// before Start.
			print ("once : " + once);
	}
	
	// Update is called once per frame
	void Update () {
		// Logs every frame, whether or not a fail is pending.
		print ("once in loop : " + once);

		if (Application.loadedLevelName == "Level07old" && once) {
			once = false;
			// Level07old adds an explosion sound and stops all audio through GameplayScript. The
			// other three branches hide coneRenderer and play "people hurting" instead.
			GameObject.Find ("Bomb Explosion").GetComponent<AudioSource> ().enabled = true;
			GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().StopAllAudio ();
			GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("level fail").GetComponent<AudioSource> ().enabled = true;
			callAds ();
			GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
				print ("once in loop -> if : " + once);
				failDailog.SetActive (true);

			ConsoliAds.Instance.LogScreen("Level Fail "+Application.loadedLevelName);
		}
		
		
		
		if (Application.loadedLevelName == "Level02" && once) {
			print ("wait for it level 2 fail");
			// Clearing once inside the branch makes the sequence run on a single frame. The four
			// scene names don't overlap, so at most one branch acts per call to GameFailedLevel7.
			once = false;

			GameObject.Find ("coneRenderer").GetComponent<MeshRenderer> ().enabled = false;
			GameObject.Find ("people hurting").GetComponent<AudioSource> ().enabled = true;
			// peopleHurt switches this same source off again after 2 seconds.
			StartCoroutine (peopleHurt ());
			GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("level fail").GetComponent<AudioSource> ().enabled = true;
			callAds ();
			GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
			failDailog.SetActive (true);			

			ConsoliAds.Instance.LogScreen("Level Fail "+Application.loadedLevelName);
		}
		if (Application.loadedLevelName == "Level10" && once) {
			print ("wait for it level 10 fail");
			once = false;
			
			GameObject.Find ("coneRenderer").GetComponent<MeshRenderer> ().enabled = false;
			GameObject.Find ("people hurting").GetComponent<AudioSource> ().enabled = true;
			StartCoroutine (peopleHurt ());
			GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("level fail").GetComponent<AudioSource> ().enabled = true;
			callAds ();
			GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
			failDailog.SetActive (true);
			
			ConsoliAds.Instance.LogScreen("Level Fail "+Application.loadedLevelName);
		}
		if (Application.loadedLevelName == "Level11" && once) {
			once = false;
			
			GameObject.Find ("coneRenderer").GetComponent<MeshRenderer> ().enabled = false;
			GameObject.Find ("people hurting").GetComponent<AudioSource> ().enabled = true;
			StartCoroutine (peopleHurt ());
			GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("level fail").GetComponent<AudioSource> ().enabled = true;
			callAds ();
			GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
			failDailog.SetActive (true);
			
			ConsoliAds.Instance.LogScreen("Level Fail "+Application.loadedLevelName);
		}



	}

	/// <summary>
	/// Fires on every runner entry and has no flag, so a second entry repeats the whole sequence;
	/// callAds asks for the ad only once.
	/// </summary>
	void OnTriggerEnter(Collider col){
		// Checks the root tag, so any child collider of the runner triggers the fail.
		if (col.transform.root.tag == "Runner") {
			if (Application.loadedLevelName == "Level01") {
				// Enabling the Animator starts the metro animation, and "culpCamerafail" takes
				// over the view.
				metro.GetComponent<Animator>().enabled = true;
				GameObject.Find ("culpCamerafail").GetComponent<Camera> ().enabled = true;
				callAds ();
					GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
					GameObject.Find ("level fail").GetComponent<AudioSource> ().enabled = true;
					GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
					failDailog.SetActive (true);

				ConsoliAds.Instance.LogScreen("Level Fail "+Application.loadedLevelName);
				}
				if (Application.loadedLevelName == "Level12") {
					metro.GetComponent<Animator> ().enabled = true;
					GameObject.Find ("culpCamerafail").GetComponent<Camera> ().enabled = true;
					callAds ();
					GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
					GameObject.Find ("level fail").GetComponent<AudioSource> ().enabled = true;
					GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
					failDailog.SetActive (true);

				ConsoliAds.Instance.LogScreen("Level Fail "+Application.loadedLevelName);
				}
			if (Application.loadedLevelName == "Level04") {
				metro.GetComponent<Animator> ().enabled = true;
				GameObject.Find ("culpCamerafail").GetComponent<Camera> ().enabled = true;
				callAds ();
				GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
				GameObject.Find ("level fail").GetComponent<AudioSource> ().enabled = true;
				GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
				failDailog.SetActive (true);

				ConsoliAds.Instance.LogScreen("Level Fail "+Application.loadedLevelName);
			}
				// Level05, Level06 and Level07 log the screen as "Level Failed", while Level01,
				// Level12 and Level04 log "Level Fail". These are separate screen names in
				// ConsoliAds.
				if (Application.loadedLevelName == "Level05") {
								metro.GetComponent<Animator> ().enabled = true;
								GameObject.Find ("culpCamerafail").GetComponent<Camera> ().enabled = true;
								callAds ();
								GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
								GameObject.Find ("level fail").GetComponent<AudioSource> ().enabled = true;
								GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
								failDailog.SetActive (true);

								ConsoliAds.Instance.LogScreen("Level Failed "+Application.loadedLevelName);
						}
		

			if (Application.loadedLevelName == "Level06") {
				metro.GetComponent<Animator> ().enabled = true;
				GameObject.Find ("culpCamerafail").GetComponent<Camera> ().enabled = true;
				callAds ();
				GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
				GameObject.Find ("level fail").GetComponent<AudioSource> ().enabled = true;
				GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
				failDailog.SetActive (true);

				ConsoliAds.Instance.LogScreen("Level Failed "+Application.loadedLevelName);
			}
			
			
				if (Application.loadedLevelName == "Level07") {
					metro.GetComponent<Animator> ().enabled = true;
					GameObject.Find ("culpCamerafail").GetComponent<Camera> ().enabled = true;
					callAds ();
					GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
					GameObject.Find ("level fail").GetComponent<AudioSource> ().enabled = true;
					GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
					failDailog.SetActive (true);

				ConsoliAds.Instance.LogScreen("Level Failed "+Application.loadedLevelName);
			}




		}
	}

	IEnumerator peopleHurt(){
		// Scaled time, so a paused game (timeScale 0) delays the switch-off.
		yield return new WaitForSeconds (2.0f);
		GameObject.Find ("people hurting").GetComponent<AudioSource> ().enabled = false;
	}

	/// <summary>
	/// Has no scene check, so the runner leaving the trigger stops the culprit's splineMove in
	/// every scene.
	/// </summary>
	void OnTriggerExit(Collider col){
		if (col.transform.root.tag == "Runner") {
			culprit.GetComponent<SWS.splineMove> ().Stop ();
		}
	}

	/// <summary>
	/// Shows an ad on the first call only; adsOnce also guards reading the "Ads" preference, whose
	/// value is not used.
	/// </summary>
	void callAds(){

		
			if(!adsOnce){

			// The ad request comes before the UI is hidden and the fail dialog is shown.
			ConsoliGSSUtills.showAd (2);
			adsOnce = true;
			int adsCount = PlayerPrefs.GetInt ("Ads");
		}
	
	}

	/// <summary>
	/// Only sets the flag, and the fail work happens on the next Update. Calling it again after a
	/// fail replays the sequence, but callAds does not show a second ad.
	/// </summary>
	public void GameFailedLevel7(){
		once = true;
	}

}
