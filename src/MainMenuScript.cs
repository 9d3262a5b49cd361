/*
 * Runs the main menu. Awake restores normal time and shows the loading image. Start logs the
 * screen, shows a banner, reveals InnBtn when visited equals 2, keeps MM alive across loads, and
 * shows an ad once after level select has set ChartBoastPart. The button handlers load level
 * selection, open store pages, start a purchase, and swap the In and Out button and animation
 * pairs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour,IGSSInAppPurchases {
	public GameObject loadingScreen;
	public GameObject PlayButton,RateButton,MoreButton,RateDialog,logo;
	public GameObject mm;
	private bool enterOnce;
	public GameObject InnBtn,OutBtn;
	public GameObject outAnim,InnAnim;
	IEnumerator startLoadingScreen(){
		
		print("start of wait");
		loadingScreen.GetComponent<Image> ().enabled = true;
		yield return new WaitForSeconds (2f);
		loadingScreen.GetComponent<Image> ().enabled = false;
		print("End of wait");
	}
	void Awake(){
        // The loading coroutine waits in scaled time, so a time scale of 0 would keep the loading
        // image from ever hiding.
        Time.timeScale = 1;
        StartCoroutine (startLoadingScreen ());
	}

	void Start () {

		ConsoliAds.Instance.LogScreen ("In Main Menu");
		ConsoliGSSUtills.showBanner();

		if (PlayerPrefs.GetInt ("visited") == 2) {
			InnBtn.SetActive (true);
		}
		DontDestroyOnLoad (GameObject.Find ("MM"));

		// The flag is cleared at once, so the ad shows only on the first menu visit after level
		// select sets it.
		if (PlayerPrefs.GetInt ("ChartBoastPart") == 1) {
			ConsoliGSSUtills.showAd (1);
			PlayerPrefs.SetInt ("ChartBoastPart", 0);
		}
	}

	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape)) {
            // Escape shows the exit ad here instead of loading another scene.
            ConsoliGSSUtills.showExitAd();
        }
	}

	public void playButton(){
		StartCoroutine (startLoadingScreen ());
		Application.LoadLevel ("LevelSelection");
	}

	public void rateUsButton(){
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.prison.escape.mission.police.dog");
	}

	public void moreAppsButton(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

    public void removeAdsButton()
    {
        handlerIAPItem("station.dog.all.removeads");
    }

    #region IAP Purchases Functions
    public void PurchaseSuccessful(string Id)
    {
    }

    public void handlerIAPItem(string id)
    {
        GSSInAppPurchases.PurchaseItem(id, this);
    }
    #endregion
    void HideAll(){

		PlayButton.SetActive (false);
		RateButton.SetActive (false);
		MoreButton.SetActive (false);
		logo.SetActive (false);
	}
	void ShowAll(){

		PlayButton.SetActive (true);
		RateButton.SetActive (true);
		MoreButton.SetActive (true);
		logo.SetActive (true);
	}


	/// <summary>
	/// The two handlers mirror each other: each shows one button and its animation and hides the
	/// other pair.
	/// </summary>
	public void InnBtnClicked(){
		InnBtn.SetActive (false);
		OutBtn.SetActive (true);
		InnAnim.SetActive (true);
		outAnim.SetActive (false);
	}
	public void OutBtnClicked(){
		InnBtn.SetActive (true);
		OutBtn.SetActive (false);
		InnAnim.SetActive (false);
		outAnim.SetActive (true);
	}

    public void PurchaseCanceled(string sku)
    {
    }
}
