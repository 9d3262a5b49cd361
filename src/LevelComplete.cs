/*
 * Handles the end of a level. When the player enters the trigger, it shows either the defuse panel
 * or the finished-bag objects, depending on the loaded scene. Holding the defuse button fills an
 * image each frame. When the fill reaches full, the level is marked complete, the audio is
 * switched, unlock progress is saved and an ad is shown. The called, once, callAdsOnce and adsOnce
 * flags each latch, so each completion step runs once per scene load. okPressed is a second
 * completion path that does not need the fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour {
    public GameObject objScreenReturn, dog, duffleComp, levelCompleted;
    public GameObject diffuse, duffleBagComplete,dogC4;
    public GameObject diffuseButton;
    /// <summary>
    /// True while the defuse button is held. Update adds to the fill only while it is set.
    /// </summary>
    public bool diffused;
    public GameObject canvas_buttons;
    public GameObject canvas_change_camera;
    public GameObject canvas_sense;
    /// <summary>
    /// Set together with called when the fill first reaches 1, and cleared by the completion block,
    /// so that block runs at most once.
    /// </summary>
    public bool once;
    /// <summary>
    /// Latches the hide, button-removal and ad step in Update, separately from once, so that step
    /// also runs for scenes outside the completion list.
    /// </summary>
    public bool callAdsOnce;
    public bool adsOnce;
    /// <summary>
    /// Becomes true when the fill first hits 1 and is never cleared here, so both completion blocks
    /// are evaluated on every later frame.
    /// </summary>
    public bool called;

    /// <summary>
    /// Release and press form a pair. Letting go stops the fill but keeps the progress already
    /// made, because fillAmount is not reset.
    /// </summary>
    public void diffuseButtonUp() {
        diffused = false;
    }
    public void diffuseButtonDown() {
        diffused = true;
    }

    void Update () {
        if (diffused) {
            // The fill grows by 0.0075 per frame, not per second. From empty it takes about 134
            // held frames (1 / 0.0075 ≈ 133.3) to reach full.
            diffuse.GetComponent<Image> ().fillAmount = diffuse.GetComponent<Image> ().fillAmount + 0.0075f;
        }
        // Exact equality works only because Image clamps fillAmount at 1; both flags are set only
        // the first time it is reached, so the completion below runs once.
        if (diffuse.GetComponent<Image> ().fillAmount == 1 && !called) {
            once = true;
            called = true;
        }
        if(called)
        {
		// Completion for the listed scenes. The once flag makes this fire on the first frame after
		// called is set, then never again.
		if (diffuse.GetComponent<Image> ().fillAmount > 0.99f && (Application.loadedLevelName=="Level05" || Application.loadedLevelName=="Level07" || Application.loadedLevelName=="Level10"  || Application.loadedLevelName=="Level13" || Application.loadedLevelName=="Level16") &&  once) {
			once = false;
			dog.GetComponent<Animation>().Play ("idle");
			GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().StopAllAudio ();
			GameObject.Find ("Level Complete").GetComponent<AudioSource> ().enabled = true;
				diffuse.SetActive(false);
				levelCompleted.SetActive(true);
				ConsoliAds.Instance.LogScreen ("Level Completed " + Application.loadedLevelName);

				// Each unlock stores the larger of the next level and the saved value. For
				// example, finishing Level05 with 3 saved writes 6, but with 9 saved it keeps 9,
				// so replaying a level never lowers progress.
				if (Application.loadedLevelName == "Level05") {
					PlayerPrefs.SetInt ("LevelUnlocked", Mathf.Max(6, PlayerPrefs.GetInt("LevelUnlocked")));
				}

				if (Application.loadedLevelName == "Level07") {
					PlayerPrefs.SetInt ("LevelUnlocked", Mathf.Max(8, PlayerPrefs.GetInt("LevelUnlocked")));
				}

				if (Application.loadedLevelName == "Level10") {
					PlayerPrefs.SetInt ("LevelUnlocked", Mathf.Max(11, PlayerPrefs.GetInt("LevelUnlocked")));
				}

				if (Application.loadedLevelName == "Level13") {
					PlayerPrefs.SetInt ("LevelUnlocked", Mathf.Max(14, PlayerPrefs.GetInt("LevelUnlocked")));
				}
			
			print ("level complete");

		}
            // This runs for any scene once the fill is full. It hides the gameplay HUD, removes
            // the defuse button and calls callAds.
            if (diffuse.GetComponent<Image>().fillAmount == 1 && !callAdsOnce) {
			GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
				diffuseButton.SetActive (false);
                callAdsOnce = true;
                callAds();

                // These two levels are also in the earlier list, so this repeats that panel switch;
                // the screen is logged there only.
                if (Application.loadedLevelName == "Level10" || Application.loadedLevelName == "Level13") {
                    diffuse.SetActive(false);
                    levelCompleted.SetActive(true);
                }

			}
        }
	}

    /// <summary>
    /// Shows the ad with argument 2 at most once per instance, because adsOnce is set before the
    /// call and is not reset in this class.
    /// </summary>
    void callAds() {
        if (!adsOnce) {
            adsOnce = true;
            int  value = PlayerPrefs.GetInt("Ads",0);
                ConsoliGSSUtills.showAd(2);
        }
    }

	/// <summary>
	/// Only a collider whose root object is tagged Player counts. The branches below are keyed on
	/// the scene name, and Level07 matches both of the first two branches.
	/// </summary>
	void OnTriggerEnter(Collider col)
    { 
		if(col.transform.root.tag=="Player"){
            // For Level07 and Level16, the dog plays its sniff clip, the loose bag mesh is hidden
            // in favour of duffleComp, and the return screen opens.
            if (Application.loadedLevelName == "Level07" || Application.loadedLevelName == "Level16")
            {
                print("in level 3");
                dog.GetComponent<Animation>().Stop ();
                dog.GetComponent<Animation>().Play ("Smell");
                duffleComp.SetActive (true);
				GameObject.Find ("Duffle Bag").GetComponent<MeshRenderer> ().enabled = false;
				objScreenReturn.SetActive (true);
			}

			// For Level05 and Level07, the HUD canvases are hidden, the completed bag replaces the
			// C4 dog object, and the diffuser animator and FPS camera are enabled.
			if (Application.loadedLevelName == "Level05" || Application.loadedLevelName == "Level07" )
            {
				print ("in level 7");
				objScreenReturn.SetActive(true);
                if(Application.loadedLevelName == "Level05" || Application.loadedLevelName == "Level07" ||  Application.loadedLevelName=="Level10"|| Application.loadedLevelName=="Level13") {
                    if (Application.loadedLevelName == "Level10")
                    {
                        canvas_sense.SetActive(false);
                    }
                    canvas_change_camera.SetActive(false);
                    canvas_buttons.SetActive(false);
            }
                dogC4.SetActive(false);
                duffleBagComplete.SetActive(true);
                GameObject.Find("Diffuser").GetComponent<Animator>().enabled = true;
                GameObject.Find("Gameplay Script").GetComponent<GameplayScript>().hideAll();
                GameObject.Find("FPS Camera").GetComponent<Camera>().enabled = true;
                GameObject.Find("Duffle Bag").GetComponent<MeshRenderer>().enabled = false;
            }
			// For Level10 and Level13, the defuse panel and button are shown so that the fill in
			// Update can start.
			if (Application.loadedLevelName == "Level10"|| Application.loadedLevelName == "Level13")
            {
			    print ("in level 10");
                if ( Application.loadedLevelName == "Level10"|| Application.loadedLevelName == "Level13")
                {
                    canvas_sense.SetActive(false);
                }
                diffuse.SetActive(true);
                diffuseButton.SetActive(true);
			    okPressedLevel7and10 ();
				dogC4.SetActive(false);
				duffleBagComplete.SetActive(true);
			    GameObject.Find("Diffuser").GetComponent<Animator>().enabled = true;
			    GameObject.Find("FPS Camera").GetComponent<Camera>().enabled = true;
                
                
            }

        
        }
	}

	/// <summary>
	/// Leaves the return screen for defusal by showing the panel and button, hiding objScreenReturn
	/// and calling GameplayScript.hideAll7.
	/// </summary>
	public void okPressedLevel7and10(){
       
        diffuse.SetActive(true);
        diffuseButton.SetActive(true);
        objScreenReturn.SetActive(false);
		GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll7 ();
		GameObject.Find ("FPS Camera").GetComponent<Camera> ().enabled = true;
	}
	/// <summary>
	/// Ends a level without the fill. For Level05, Level10 and Level13 it hides the HUD canvases;
	/// for other scenes it calls hideAll. It then silences the scene sounds, turns on the
	/// completion audio and saves the unlock.
	/// </summary>
	public void okPressed()
    {
        if (Application.loadedLevelName == "Level05" || Application.loadedLevelName == "Level10" || Application.loadedLevelName == "Level13")
        {
            if (Application.loadedLevelName == "Level10" || Application.loadedLevelName == "Level13")
            {
                canvas_sense.SetActive(false);
            }
            canvas_change_camera.SetActive(false);
            canvas_buttons.SetActive(false);
        }
        else
        {
            GameObject.Find ("Gameplay Script").GetComponent<GameplayScript> ().hideAll ();
        }

        if (Application.loadedLevelName == "Level07")
        {
            objScreenReturn.SetActive(false);
        }
		dog.GetComponent<Animation>().Play ("idle");
		GameObject.Find ("GP").GetComponent<AudioSource> ().enabled = false;
		GameObject.Find ("Police Stop Sound").GetComponent<AudioSource> ().enabled = false;
		GameObject.Find ("Police Siren").GetComponent<AudioSource> ().enabled = false;
		GameObject.Find ("Police Siren").GetComponent<AudioSource> ().enabled = false;
		GameObject.Find ("Level Complete").GetComponent<AudioSource> ().enabled = true;

		levelCompleted.SetActive (true);
		if (Application.loadedLevelName == "Level07") {
			// Uses the same max rule as Update: Level07 unlocks up to 8 and Level16 up to 17.
			PlayerPrefs.SetInt ("LevelUnlocked", Mathf.Max(8, PlayerPrefs.GetInt("LevelUnlocked")));
		}

		if (Application.loadedLevelName == "Level16") {
			PlayerPrefs.SetInt ("LevelUnlocked", Mathf.Max(17, PlayerPrefs.GetInt("LevelUnlocked")));
		}
	
	}

	/// <summary>
	/// Sets diffused with no matching reset in this class, so the fill keeps growing each frame
	/// until it is full.
	/// </summary>
	public void diffuseBomb(){
		diffused = true;
	}

}
