/*
 * Tests the main menu and level selection scripts. mainMenu and levelSelection build each script's
 * objects and run one frame. Tests then call the button methods directly and check object states,
 * PlayerPrefs, the time scale, the loaded level and the printed ad, analytics, link and purchase
 * lines. MM survives the menu's load of LevelSelection but is gone after any level button.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	static MainMenuScript mainMenu () {
		Scene.Make ("MM");
		MainMenuScript menu = Scene.Add<MainMenuScript> ("Main Menu");
		menu.loadingScreen = Scene.Make ("Loading Screen");
		menu.loadingScreen.AddComponent<Image> ().enabled = false;
		menu.PlayButton = Scene.Make ("Play");
		menu.InnBtn = Scene.Make ("Inn", false);
		menu.OutBtn = Scene.Make ("Out", false);
		menu.InnAnim = Scene.Make ("Inn Anim", false);
		menu.outAnim = Scene.Make ("Out Anim");
		Host.Frame ();
		return menu;
	}

	static LevelSelectionScript levelSelection () {
		// The 17 buttons start half-transparent and not interactable, so unlocking shows in both
		// alpha and interactable.
		GameObject[] buttons = new GameObject[17];
		for (int i = 0; i < buttons.Length; i++) {
			buttons [i] = Scene.Make ("Level " + (i + 1));
			buttons [i].AddComponent<Image> ().color = new Color (1, 0, 0, 0.5f);
			buttons [i].AddComponent<Button> ().interactable = false;
		}
		LevelSelectionScript selection = Scene.Add<LevelSelectionScript> ("Level Selection");
		selection.level = buttons;
		selection.loadingScreen = Scene.Make ("Loading Screen");
		selection.loadingScreen.AddComponent<Image> ();
		Host.Frame ();
		return selection;
	}

	[Fact]
	public void mainMenuOpensWithLoadingScreenBannerAndOneAd () {
		Scene.Load ("MainMenu");
		// With visited at 2, the value a Level01 catch saves, the menu shows InnBtn and asks for
		// showAd 1; without it, neither happens.
		PlayerPrefs.SetInt ("visited", 2);
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		// Setting timeScale to 0 checks that the menu restores normal time.
		Time.timeScale = 0;
		MainMenuScript menu = mainMenu ();
		Assert.True (menu.loadingScreen.GetComponent<Image> ().enabled);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, Scene.Count ("Ad asked: banner"));
		Assert.Equal (1, Scene.Count ("Analytics screen: In Main Menu"));
		Assert.True (menu.InnBtn.activeSelf);
		Assert.Equal (1, Scene.Count ("Ad asked: showAd 1"));
		// ChartBoastPart is cleared here, and LevelSelection sets it back to 1.
		Assert.Equal (0, PlayerPrefs.GetInt ("ChartBoastPart"));
		// The loading screen hides by 2.1 s.
		Host.Run (2.1f);
		Assert.False (menu.loadingScreen.GetComponent<Image> ().enabled);
		Application.LoadLevel ("LevelSelection");
		Assert.NotNull (GameObject.Find ("MM"));
	}

	[Fact]
	public void mainMenuButtonsOpenStoreSwapPanelsAskExitAdAndPlay () {
		Scene.Load ("MainMenu");
		MainMenuScript menu = mainMenu ();
		Assert.False (menu.InnBtn.activeSelf);
		Assert.Equal (0, Scene.Count ("showAd"));
		// Each link button prints one OpenURL line.
		menu.rateUsButton ();
		menu.moreAppsButton ();
		Assert.Equal (1, Scene.Count ("OpenURL https://play.google.com/store/apps/details?id="));
		Assert.Equal (1, Scene.Count ("OpenURL https://play.google.com/store/apps/developer?id="));
		// Escape on the main menu asks for the exit ad.
		Host.PressKey (KeyCode.Escape);
		Host.Frame ();
		Assert.Equal (1, Scene.Count ("Ad asked: exit ad"));
		// Inn and Out swap the buttons and the animation objects in opposite pairs.
		menu.InnBtnClicked ();
		Assert.Equal (new[] { false, true, true, false }, new[] { menu.InnBtn.activeSelf, menu.OutBtn.activeSelf, menu.InnAnim.activeSelf, menu.outAnim.activeSelf });
		menu.OutBtnClicked ();
		Assert.Equal (new[] { true, false, false, true }, new[] { menu.InnBtn.activeSelf, menu.OutBtn.activeSelf, menu.InnAnim.activeSelf, menu.outAnim.activeSelf });
		menu.playButton ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void purchasesAnsweredUnpaidChangeNothing () {
		Scene.Load ("MainMenu");
		// Both purchases are answered unpaid, so button 2 stays off and LevelUnlocked stays 0.
		mainMenu ().removeAdsButton ();
		Assert.Equal (1, Scene.Count ("Purchase asked: station.dog.all.removeads, answered unpaid"));
		Application.LoadLevel ("LevelSelection");
		LevelSelectionScript selection = levelSelection ();
		selection.removeAdsButton ();
		Assert.Equal (1, Scene.Count ("Purchase asked: station.dog.all.unlock.all, answered unpaid"));
		Assert.False (selection.level [1].GetComponent<Button> ().interactable);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelUnlocked"));
	}

	[Fact]
	public void levelSelectionUnlocksSavedLevelsAndEachButtonLoadsItsLevelWithoutMM () {
		Scene.Load ("LevelSelection");
		// LevelUnlocked 3 opens indices 0 to 2: index 2 turns opaque and interactable, while index
		// 3 keeps alpha 0.5.
		PlayerPrefs.SetInt ("LevelUnlocked", 3);
		GameObject[] level = levelSelection ().level;
		Assert.Equal (1, PlayerPrefs.GetInt ("ChartBoastPart"));
		Assert.Equal (new Color (1, 0, 0, 1), level [2].GetComponent<Image> ().color);
		Assert.True (level [2].GetComponent<Button> ().interactable);
		Assert.Equal (0.5f, level [3].GetComponent<Image> ().color.a);
		Assert.False (level [3].GetComponent<Button> ().interactable);
		for (int i = 1; i <= 17; i++) {
			Scene.Load ("LevelSelection");
			Object.DontDestroyOnLoad (Scene.Make ("MM"));
			// level1Button to level17Button are found by name; each loads LevelNN (for example
			// Level07) and destroys the kept MM.
			typeof (LevelSelectionScript).GetMethod ("level" + i + "Button").Invoke (levelSelection (), null);
			Assert.Equal ("Level" + i.ToString ("00"), Application.loadedLevelName);
			Assert.Null (GameObject.Find ("MM"));
		}
		// Back and Escape both return to MainMenu.
		levelSelection ().backButton ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Application.LoadLevel ("LevelSelection");
		levelSelection ();
		Host.PressKey (KeyCode.Escape);
		Host.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void levelSelectionWithNothingSavedUnlocksOneButton () {
		Scene.Load ("LevelSelection");
		// With nothing saved, only the first button opens.
		GameObject[] level = levelSelection ().level;
		Assert.True (level [0].GetComponent<Button> ().interactable);
		Assert.False (level [1].GetComponent<Button> ().interactable);
	}
}
