/*
 * Runs the end-of-level capture when the player reaches this trigger: it stops the dog's animation
 * and this object's spline movement, enables a culprit camera, swaps the gameplay audio for the
 * level-complete audio, hides the UI through GameplayScript.hideAll, plays the attack and caught
 * animations, and raises the saved LevelUnlocked value. The loaded scene name picks the branch.
 * Some levels run this inline and show levelComp and an ad at once; others start a coroutine that
 * shows them three seconds later. callAds shows at most one ad per instance.
 */
using UnityEngine;
using System.Collections;

public class TackleDown : MonoBehaviour {

	/// <summary>
	/// dog receives the Animation Stop and attack calls; levelComp is the panel activated at the
	/// end of every branch.
	/// </summary>
	public GameObject dog , levelComp;
	/// <summary>
	/// Set by the first callAds call and not cleared in this class, so later calls from this
	/// instance only print.
	/// </summary>
	bool displayAdsOnce = false;
	/// <summary>
	/// The scene checks are separate ifs, not an else chain, so every matching block runs; only
	/// Level11 matches two. Re-entering the trigger runs the sequence again, with the ad still
	/// limited to once.
	/// </summary>
	void OnTriggerEnter(Collider col){
		
		if(col.transform.root.tag=="Player"){
			
			// StartCoroutine with a string finds the method by name, so renaming a delay method
			// breaks this without a compile error; the coroutine's steps before its first yield
			// run before StartCoroutine returns.
			if(Application.loadedLevelName == "Level01"){
				StartCoroutine("delay");
				// visited is written right away, not after the coroutine's wait.
				PlayerPrefs.SetInt("visited",2);
			}


			if(Application.loadedLevelName == "Level03"){
				StartCoroutine("delay3");
			}


			// Inline branch: unlike the delay coroutines it calls callAds before levelComp appears
			// and shows levelComp with no wait. GameObject.Find returns only active objects, and
			// these chained calls throw if a named object or component is missing.
			if(Application.loadedLevelName == "Level12"){
				
				dog.GetComponent<Animation>().Stop();
				// Each branch enables a camera found by a scene-specific name, which must exist on
				// an active object in that scene.
				GameObject.Find("culpCamera").GetComponent<Camera>().enabled = true;
				GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
				callAds();
				GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
				
				GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
				
				// Halts path following so this object stays where it was caught.
				gameObject.GetComponent<SWS.splineMove>().Stop();

				dog.GetComponent<Animation>().Play("attack");
				gameObject.GetComponent<Animator>().SetBool("caught",true);

				// LevelUnlocked is kept at its highest value, so replaying an earlier level leaves
				// later levels unlocked.
				PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(13, PlayerPrefs.GetInt("LevelUnlocked")));
				levelComp.SetActive(true);
			}


			if(Application.loadedLevelName == "Level06"){
				StartCoroutine("delay6");
			}

			if(Application.loadedLevelName == "Level08"){
				StartCoroutine("delay8");

			}


			// Level14 uses culpCamera2, with no space, and raises LevelUnlocked to at least 15.
			if(Application.loadedLevelName=="Level14"){
				
				dog.GetComponent<Animation>().Stop();
				GameObject.Find("culpCamera2").GetComponent<Camera>().enabled = true;
				GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
				callAds();
				GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
				
				GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
				
				gameObject.GetComponent<SWS.splineMove>().Stop();

				dog.GetComponent<Animation>().Play("attack" );
				gameObject.GetComponent<Animator>().SetBool("caught",true);
				
				// A stored 9 becomes 15, a stored 16 stays 16, and a missing key reads as 0 and
				// becomes 15.
				PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(15, PlayerPrefs.GetInt("LevelUnlocked")));
				levelComp.SetActive(true);
			}

			// Level05 and Level07 both use the object named culpCamera 2, raising LevelUnlocked to
			// at least 6 and 8.
			if(Application.loadedLevelName=="Level05"){
				

				dog.GetComponent<Animation>().Stop();
				GameObject.Find("culpCamera 2").GetComponent<Camera>().enabled = true;
				GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
				callAds();
				GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
				
				GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
				
				gameObject.GetComponent<SWS.splineMove>().Stop();

				dog.GetComponent<Animation>().Play("attack" );
				gameObject.GetComponent<Animator>().SetBool("caught",true);
				
				PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(6, PlayerPrefs.GetInt("LevelUnlocked")));
				levelComp.SetActive(true);
			}


			if(Application.loadedLevelName=="Level07"){
				
				dog.GetComponent<Animation>().Stop();
				GameObject.Find("culpCamera 2").GetComponent<Camera>().enabled = true;
				GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
				callAds();
				GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
				
				GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
				
				gameObject.GetComponent<SWS.splineMove>().Stop();

				dog.GetComponent<Animation>().Play("attack");
				gameObject.GetComponent<Animator>().SetBool("caught",true);
				
				PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(8, PlayerPrefs.GetInt("LevelUnlocked")));
				levelComp.SetActive(true);
			}


// Level17 also uses culpCamera 2 and raises LevelUnlocked to at least 17.
if(Application.loadedLevelName=="Level17"){
				
				dog.GetComponent<Animation>().Stop();
				GameObject.Find("culpCamera 2").GetComponent<Camera>().enabled = true;
				GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
				callAds();
				GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
				
				GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
				
				gameObject.GetComponent<SWS.splineMove>().Stop();
	
				dog.GetComponent<Animation>().Play("attack");
				gameObject.GetComponent<Animator>().SetBool("caught",true);
				
				PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(17, PlayerPrefs.GetInt("LevelUnlocked")));
				levelComp.SetActive(true);
			}
			

			
			
			
			// Level11 also matches the inline block further down; this coroutine starts first.
			if(Application.loadedLevelName == "Level11"){
				
				StartCoroutine("delay11");
			}
			
			
			if(Application.loadedLevelName == "Level02"){
				
				StartCoroutine("delay2");
			}

			if(Application.loadedLevelName == "Level10"){
				
				StartCoroutine("delay10");

				
			}


			if(Application.loadedLevelName == "Level09"){
				
				StartCoroutine("delay9");
				
				
			}

			// Runs in the same trigger call as delay11, whose steps before its wait have already
			// executed, so culpCamera and caught are set too. With a stored 5, delay11 writes 11,
			// then this block writes 12. Three seconds later delay11 activates levelComp again,
			// and its callAds only prints.
			if(Application.loadedLevelName == "Level11"){
				
				// Hides the coneRenderer mesh and disables Detection_Script on LeftEye - crim, so
				// that script stops getting updates once the culprit is caught.
				GameObject.Find("coneRenderer").GetComponent<MeshRenderer>().enabled = false;
				
				GameObject.Find("LeftEye - crim").GetComponent<Detection_Script>().enabled = false ;
				
				dog.GetComponent<Animation>().Stop();
				GameObject.Find("culpCamera 3").GetComponent<Camera>().enabled = true;
				GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
				callAds();
				GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
				
				GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
				
				gameObject.GetComponent<SWS.splineMove>().Stop();

				dog.GetComponent<Animation>().Play("attack");
				// This branch sets caught_gun rather than caught.
				gameObject.GetComponent<Animator>().SetBool("caught_gun",true);

				PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(12, PlayerPrefs.GetInt("LevelUnlocked")));
				levelComp.SetActive(true);
			}
			
			if(Application.loadedLevelName == "Level04"){
				StartCoroutine("delay4");
			}
			

			// Level15 uses culpCamera 8 and raises LevelUnlocked to at least 16.
			if(Application.loadedLevelName=="Level15"){
				
				dog.GetComponent<Animation>().Stop();
				GameObject.Find("culpCamera 8").GetComponent<Camera>().enabled = true;
				GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
				callAds();
				GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
				
				GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
				
				gameObject.GetComponent<SWS.splineMove>().Stop();

				dog.GetComponent<Animation>().Play("attack" );
				gameObject.GetComponent<Animator>().SetBool("caught",true);
				
				PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(16, PlayerPrefs.GetInt("LevelUnlocked")));
				levelComp.SetActive(true);
			}

			
			
			
			
		}
		
	}
	
	/// <summary>
	/// Coroutine form: everything before the yield runs inside StartCoroutine, then the panel and
	/// the ad follow after three seconds. It also logs the unlock value it read back.
	/// </summary>
	IEnumerator delay () {
		// for level 1
		dog.GetComponent<Animation>().Stop();
		GameObject.Find("culpCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
		
		GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
		
		gameObject.GetComponent<SWS.splineMove>().Stop();

		dog.GetComponent<Animation>().Play("attack"  );
		gameObject.GetComponent<Animator>().SetBool("caught",true);
		
		// A stored 0 becomes 2; a stored 7 stays 7.
		PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(2, PlayerPrefs.GetInt("LevelUnlocked")));

		print("level unlocked : " +  PlayerPrefs.GetInt("LevelUnlocked"));

		
		// WaitForSeconds counts scaled time, so with Time.timeScale at 0 the panel and ad wait
		// until time resumes.
		yield return new WaitForSeconds (3);
		levelComp.SetActive(true);
		callAds();
	}
	
	
	/// <summary>
	/// Same steps as delay, for Level02; LevelUnlocked becomes at least 3.
	/// </summary>
	IEnumerator delay2 () {
		dog.GetComponent<Animation>().Stop();
		GameObject.Find("culpCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
		
		GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
		
		gameObject.GetComponent<SWS.splineMove>().Stop();

		dog.GetComponent<Animation>().Play("attack" );
		gameObject.GetComponent<Animator>().SetBool("caught",true);
		
		PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(3, PlayerPrefs.GetInt("LevelUnlocked")));

		print("level unlocked : " +  PlayerPrefs.GetInt("LevelUnlocked"));
		
		yield return new WaitForSeconds (3);
		levelComp.SetActive(true);
		callAds();
	}
	/// <summary>
	/// Level03 version; at least 4.
	/// </summary>
	IEnumerator delay3 () {
		dog.GetComponent<Animation>().Stop();
		GameObject.Find("culpCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
		
		GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
		
		gameObject.GetComponent<SWS.splineMove>().Stop();

		dog.GetComponent<Animation>().Play("attack"  );
		gameObject.GetComponent<Animator>().SetBool("caught",true);
		
		PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(4, PlayerPrefs.GetInt("LevelUnlocked")));

		print("level unlocked : " +  PlayerPrefs.GetInt("LevelUnlocked"));
		
		yield return new WaitForSeconds (3);
		levelComp.SetActive(true);
		callAds();
	}

	/// <summary>
	/// Level04 version; at least 5.
	/// </summary>
	IEnumerator delay4 () {
		dog.GetComponent<Animation>().Stop();
		GameObject.Find("culpCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
		
		GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
		
		gameObject.GetComponent<SWS.splineMove>().Stop();

		dog.GetComponent<Animation>().Play("attack");
		gameObject.GetComponent<Animator>().SetBool("caught",true);
		
		PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(5, PlayerPrefs.GetInt("LevelUnlocked")));

		print("level unlocked : " +  PlayerPrefs.GetInt("LevelUnlocked"));
		
		yield return new WaitForSeconds (3);
		levelComp.SetActive(true);
		callAds();
	}

	
	/// <summary>
	/// Level06 version; at least 7.
	/// </summary>
	IEnumerator delay6 () {
		dog.GetComponent<Animation>().Stop();
		GameObject.Find("culpCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
		
		GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
		
		gameObject.GetComponent<SWS.splineMove>().Stop();

		dog.GetComponent<Animation>().Play("attack" );
		gameObject.GetComponent<Animator>().SetBool("caught",true);
		
		PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(7, PlayerPrefs.GetInt("LevelUnlocked")));

		print("level unlocked : " +  PlayerPrefs.GetInt("LevelUnlocked"));
		
		yield return new WaitForSeconds (3);
		levelComp.SetActive(true);
		callAds();
	}
	
	/// <summary>
	/// Level08 version; at least 9.
	/// </summary>
	IEnumerator delay8 () {
		dog.GetComponent<Animation>().Stop();
		GameObject.Find("culpCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
		
		GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
		
		gameObject.GetComponent<SWS.splineMove>().Stop();

		dog.GetComponent<Animation>().Play("attack");
		gameObject.GetComponent<Animator>().SetBool("caught",true);
		
		PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(9, PlayerPrefs.GetInt("LevelUnlocked")));

		print("level unlocked : " +  PlayerPrefs.GetInt("LevelUnlocked"));
		
		yield return new WaitForSeconds (3);
		levelComp.SetActive(true);
		callAds();
	}
	
	/// <summary>
	/// Level09 version; at least 10.
	/// </summary>
	IEnumerator delay9 () {
		dog.GetComponent<Animation>().Stop();
		GameObject.Find("culpCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
		
		GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
		
		gameObject.GetComponent<SWS.splineMove>().Stop();

		dog.GetComponent<Animation>().Play("attack");
		gameObject.GetComponent<Animator>().SetBool("caught",true);
		
		PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(10, PlayerPrefs.GetInt("LevelUnlocked")));

		print("level unlocked : " +  PlayerPrefs.GetInt("LevelUnlocked"));
		
		yield return new WaitForSeconds (3);
		levelComp.SetActive(true);
		callAds();
	}
	
	/// <summary>
	/// Level10 version; at least 11.
	/// </summary>
	IEnumerator delay10 () {
		dog.GetComponent<Animation>().Stop();
		GameObject.Find("culpCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
		
		GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
		
		gameObject.GetComponent<SWS.splineMove>().Stop();

		dog.GetComponent<Animation>().Play("attack");
		gameObject.GetComponent<Animator>().SetBool("caught",true);
		
		PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(11, PlayerPrefs.GetInt("LevelUnlocked")));

		print("level unlocked : " +  PlayerPrefs.GetInt("LevelUnlocked"));
		
		yield return new WaitForSeconds (3);
		levelComp.SetActive(true);
		callAds();
	}

	/// <summary>
	/// Level11 version; it writes at least 11, and the inline Level11 block that runs right after
	/// raises it to 12.
	/// </summary>
	IEnumerator delay11 () {
		dog.GetComponent<Animation>().Stop();
		GameObject.Find("culpCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("GP").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("Level Complete").GetComponent<AudioSource>().enabled=true;
		
		GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
		
		gameObject.GetComponent<SWS.splineMove>().Stop();

		dog.GetComponent<Animation>().Play("attack" );
		gameObject.GetComponent<Animator>().SetBool("caught",true);
		
		PlayerPrefs.SetInt("LevelUnlocked",Mathf.Max(11, PlayerPrefs.GetInt("LevelUnlocked")));

		print("level unlocked : " +  PlayerPrefs.GetInt("LevelUnlocked"));
		
		yield return new WaitForSeconds (3);
		levelComp.SetActive(true);
		callAds();
	}

	/// <summary>
	/// Logs every call but shows an ad only the first time per instance; the flag is set before
	/// showAd runs, so it is not retried even if showAd fails.
	/// </summary>
	void callAds(){
		print("In ads");
		if (displayAdsOnce == false) {
			displayAdsOnce = true;
			int localCount =PlayerPrefs.GetInt ("Ads");
			ConsoliGSSUtills.showAd(2);
		}
	}
	
}
