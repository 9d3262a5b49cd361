using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BombTests {

	/// <summary>
	/// The three cameras cover every level this helper is used with; the rewards start inactive,
	/// and the single Frame runs Awake and Start before any trigger.
	/// </summary>
	static DuffleBagSniff bagSniff (out GameObject dog) {
		dog = Scene.Dog ();
		Scene.Gameplay (Scene.Make ("Joystick"));
		foreach (string camera in new[] { "level 3 start camera", "Level 7 Bomb", "Level 10 Bomb" }) {
			Scene.Camera (camera);
		}
		Scene.Add<TargetLookAt> ("Runner Arrow");
		Scene.Make ("LevelComplete");
		DuffleBagSniff bag = Scene.Add<DuffleBagSniff> ("Duffle Trigger");
		bag.dog = dog;
		bag.dogDuffle = Scene.Make ("Dog With Bag", false);
		bag.objReturn = Scene.Make ("Return Screen", false);
		bag.levelComplete = Scene.Make ("Level Complete Object", false);
		Host.Frame ();
		return bag;
	}

	static LevelComplete bomb (out GameObject dog) {
		dog = Scene.Dog ();
		Scene.Gameplay (Scene.Make ("Joystick"));
		// The Diffuser animator starts disabled; the defuse test expects it switched on by the
		// trigger.
		Scene.Add<Animator> ("Diffuser").enabled = false;
		Scene.Camera ("FPS Camera");
		Scene.Add<MeshRenderer> ("Duffle Bag");
		Scene.Add<AudioSource> ("Police Stop Sound");
		Scene.Add<AudioSource> ("Police Siren");
		LevelComplete level = Scene.Add<LevelComplete> ("Bag Trigger");
		level.dog = dog;
		level.objScreenReturn = Scene.Make ("Return Screen", false);
		level.duffleComp = Scene.Make ("Duffle Complete", false);
		level.levelCompleted = Scene.Make ("Level Completed Panel", false);
		level.diffuse = Scene.Make ("Defuse Fill", false);
		level.diffuse.AddComponent<Image> ().fillAmount = 0;
		level.diffuseButton = Scene.Make ("Defuse Button", false);
		level.duffleBagComplete = Scene.Make ("Bag Complete", false);
		level.dogC4 = Scene.Make ("Dog C4");
		level.canvas_buttons = Scene.Make ("Buttons");
		level.canvas_change_camera = Scene.Make ("Change Camera");
		level.canvas_sense = Scene.Make ("Sense");
		Host.Frame ();
		return level;
	}

	[Fact]
	public void sniffingTheBagShowsTheReturnScreenAfterTheClipAndOkGoesBackToPlay () {
		// Each row gives the level, the camera expected to switch on, and whether the Runner Arrow
		// must end up aimed at LevelComplete; only Level10 expects it not to be.
		foreach (var l in new[] { ("Level07old", "level 3 start camera", true), ("Level05", "Level 7 Bomb", true), ("Level10", "Level 10 Bomb", false) }) {
			Scene.Load (l.Item1);
			DuffleBagSniff bag = bagSniff (out GameObject dog);
			bag.gameObject.SendMessage ("OnTriggerEnter", dog.GetComponent<Collider> ());
			Assert.Null (GameObject.Find ("Joystick"));
			Assert.True (Scene.On (l.Item2));
			Assert.True (dog.animation.IsPlaying ("Smell"));
			// The return screen must still be hidden 1.4 s after the trigger and shown by 1.6 s.
			Host.Run (1.4f);
			Assert.False (bag.objReturn.activeSelf);
			Host.Run (0.2f);
			Assert.True (bag.objReturn.activeSelf && bag.dogDuffle.activeSelf);
			bag.okPressed ();
			Assert.False (GameObject.Find (l.Item2).GetComponent<Camera> ().enabled);
			Assert.False (bag.objReturn.activeSelf || bag.gameObject.activeSelf);
			Assert.True (bag.levelComplete.activeSelf && GameObject.Find ("Joystick") != null);
			Assert.Equal (l.Item3, GameObject.Find ("Runner Arrow").GetComponent<TargetLookAt> ().target == GameObject.Find ("LevelComplete").transform);
		}
	}

	[Fact]
	public void holdingDefuseFillsTheBombAndAFullFillCompletesLevel05Once () {
		Scene.Load ("Level05");
		LevelComplete level = bomb (out GameObject dog);
		level.gameObject.SendMessage ("OnTriggerEnter", dog.GetComponent<Collider> ());
		Assert.True (level.objScreenReturn.activeSelf && level.duffleBagComplete.activeSelf);
		Assert.False (level.canvas_buttons.activeSelf || level.canvas_change_camera.activeSelf || level.dogC4.activeSelf);
		Assert.True (Scene.On ("Diffuser") && Scene.On ("FPS Camera"));
		Assert.False (GameObject.Find ("Duffle Bag").GetComponent<MeshRenderer> ().enabled);
		Assert.Null (GameObject.Find ("Joystick"));
		level.okPressedLevel7and10 ();
		Assert.True (level.diffuse.activeSelf && level.diffuseButton.activeSelf);
		Assert.False (level.objScreenReturn.activeSelf);
		Image fill = level.diffuse.GetComponent<Image> ();
		// Across the held frame and the released frame, the fill must reach 0.0075, checked to 5
		// decimal places.
		level.diffuseButtonDown ();
		Host.Frame ();
		level.diffuseButtonUp ();
		Host.Frame ();
		Assert.Equal (0.0075f, fill.fillAmount, 5);
		level.diffuseBomb ();
		// After 13 more seconds the level is not yet complete; by 23 seconds the fill is full and
		// completion has run.
		Host.Run (13);
		Assert.False (level.levelCompleted.activeSelf);
		Host.Run (10);
		Assert.Equal (1, fill.fillAmount);
		Assert.True (dog.animation.IsPlaying ("idle"));
		Assert.False (Scene.On ("GP"));
		Assert.True (Scene.On ("Level Complete"));
		Assert.False (level.diffuse.activeSelf || level.diffuseButton.activeSelf);
		Assert.True (level.levelCompleted.activeSelf);
		Assert.Equal (6, PlayerPrefs.GetInt ("LevelUnlocked"));
		// Each count of 1 shows that completion ran once, though the fill stays full for many
		// frames.
		Assert.Equal (1, Scene.Count ("Analytics screen: Level Completed Level05"));
		Assert.Equal (1, Scene.Count ("level complete"));
		Assert.Equal (1, Scene.Count ("Ad asked: showAd 2"));
	}

	[Fact]
	public void eachBombLevelUnlocksItsNextAndOkCompletesLevel07And16WithoutDefusing () {
		// With the fill forced full, one second completes each level; Level16 expects 0, which
		// GetInt also returns when the key is unset.
		foreach (var l in new[] { ("Level07", 8), ("Level10", 11), ("Level13", 14), ("Level16", 0) }) {
			Scene.Load (l.Item1);
			LevelComplete level = bomb (out _);
			level.diffuse.GetComponent<Image> ().fillAmount = 1;
			Host.Run (1);
			Assert.Equal (l.Item2, PlayerPrefs.GetInt ("LevelUnlocked"));
			Assert.True (level.levelCompleted.activeSelf);
			Assert.Equal (1, Scene.Count ("Ad asked: showAd 2"));
			Assert.Equal (1, Scene.Count ("Analytics screen: Level Completed " + l.Item1));
		}
		// The OK path without defusing: Level07 and Level16 unlock their next level, and Level05
		// leaves LevelUnlocked at 0.
		foreach (var l in new[] { ("Level07", 8), ("Level16", 17), ("Level05", 0) }) {
			Scene.Load (l.Item1);
			LevelComplete level = bomb (out GameObject dog);
			level.objScreenReturn.SetActive (true);
			level.okPressed ();
			Assert.Equal (l.Item2, PlayerPrefs.GetInt ("LevelUnlocked"));
			Assert.True (level.levelCompleted.activeSelf && dog.animation.IsPlaying ("idle"));
			Assert.False (Scene.On ("GP") || Scene.On ("Police Siren") || Scene.On ("Police Stop Sound"));
			Assert.True (Scene.On ("Level Complete"));
			// Only Level07 hides the return screen on OK.
			Assert.Equal (l.Item1 == "Level07", !level.objScreenReturn.activeSelf);
			// Only Level05 shows the Joystick again while keeping canvas_buttons hidden.
			Assert.Equal (l.Item1 == "Level05", GameObject.Find ("Joystick") != null && !level.canvas_buttons.activeSelf);
		}
	}
}
