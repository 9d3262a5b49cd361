/*
 * Runs the level-select screen. On start it reads the saved LevelUnlocked count and makes that
 * many level buttons opaque and clickable. Each level handler destroys the persistent MM object
 * and loads its scene, and Escape goes back to MainMenu. A two-second loading image is shown on
 * Awake and before each load. Start also sets ChartBoastPart to 1, which MainMenuScript checks on
 * its next Start to show an ad once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour,IGSSInAppPurchases {
	public GameObject[] level;
	public GameObject loadingScreen;
	/// <summary>
	/// Number of unlocked levels. Buttons with an index below it are enabled, so level must hold at
	/// least this many entries.
	/// </summary>
	int playerPrefUnlockValue;
	Color aplhaValue;
	Image img;

	void Awake(){
		
		print ("Alpha value : "+level[0].GetComponent<Image>().color.a);
		StartCoroutine (startLoadingScreen ());
		
    }
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		// With no saved value only the first level is unlocked.
		playerPrefUnlockValue = PlayerPrefs.GetInt ("LevelUnlocked",1);
		print ("playerPrefUnlockValue : " + playerPrefUnlockValue);
		// Only alpha is forced to 1; the button's own colour is kept. For example, a saved 6
		// (written after Level05) enables level[0] to level[5]. Later buttons keep the alpha and
		// interactable state set in the scene.
		for (int i = 0; i < playerPrefUnlockValue;i++){
			level [i].GetComponent<Image>().color = new Color(level[i].GetComponent<Image>().color.r, level[i].GetComponent<Image>().color.g, level[i].GetComponent<Image>().color.b, 1);
			level [i].GetComponent<Button>().interactable = true;
		}
	}

	/// <summary>
	/// Shows loadingScreen's Image for two seconds of scaled time, then hides it.
	/// </summary>
	IEnumerator startLoadingScreen(){
		loadingScreen.GetComponent<Image> ().enabled = true;
		yield return new WaitForSeconds (2f);
		loadingScreen.GetComponent<Image> ().enabled = false;

	}
	// Update is called once per frame
	void Update () {
		// Escape is handled the same way as the back button.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backButton();
		}
	}
    public void removeAdsButton()
    {
        handlerIAPItem("station.dog.all.unlock.all");
    }

    #region IAP Purchases Functions
    public void PurchaseSuccessful(string Id)
    {
    }

    public void handlerIAPItem(string id)
    {
        // Passes this object as the IGSSInAppPurchases receiver, so the purchase helper can report
        // back through PurchaseSuccessful or PurchaseCanceled.
        GSSInAppPurchases.PurchaseItem(id, this);
    }
    #endregion

    public void level1Button(){
		// Enables the loading image right away, before the coroutine also does so.
		loadingScreen.GetComponent<Image> ().enabled = true;
		// MainMenuScript marks MM to survive scene loads. Destroying it here keeps it from
		// carrying over into the level.
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level01");
	}
	public void level2Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level02");
	}
	public void level3Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level03");
	}
	public void level4Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level04");
	}
	public void level5Button(){
        Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level05");
	}
	public void level6Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level06");
	}
	public void level7Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level07");
	}
	public void level8Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level08");
	}
	public void level9Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level09");
	}
	public void level10Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level10");
	}
	public void level11Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level11");
	}
	public void level12Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level12");
	}
	public void level13Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level13");
	}
	public void level14Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level14");
	}
	public void level15Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level15");
	}
	public void level16Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level16");
	}
	public void level17Button(){
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("Level17");
	}
	public void backButton(){
		// MM is destroyed before MainMenu reloads, and MainMenu's Start marks that scene's MM to
		// persist again.
		Destroy (GameObject.Find ("MM"));
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("MainMenu");

	}

    public void PurchaseCanceled(string sku)
    {
    }
}
