/*
 * Tests the small scripts one at a time, each in a freshly loaded level except the last. They
 * cover the look-at and upright helpers, trains and their respawn, the bark timer, sound toggles,
 * hints and dialogs, and Utils scaling and checks. The last test covers
 * StaticVariables.resetValues, which touches only statics and loads no level.
 */
using UnityEngine;
using Xunit;

public class ScriptTests {

	[Fact]
	public void lookAtScriptsTurnToTheirTargetsAndKeepStraightStaysUpright () {
		Scene.Load ("Level02");
		TargetLookAt arrow = Scene.Add<TargetLookAt> ("Runner Arrow");
		arrow.target = Scene.Make ("Runner").transform;
		arrow.target.position = new Vector3 (10, 0, 0);
		Scene.Make ("culprit level 2").transform.position = new Vector3 (0, 0, -10);
		// In Level02 SimpleLookAt faces culprit level 2 at z -10, giving forward -z; in Level03 it
		// stays facing +z.
		SimpleLookAt level2 = Scene.Add<SimpleLookAt> ("Guard");
		keepStraight upright = Scene.Add<keepStraight> ("Sign");
		// keepStraight zeroes any rotation within one frame.
		upright.transform.eulerAngles = new Vector3 (30, 40, 50);
		Host.Frame ();
		Assert.Equal (Vector3.right, arrow.transform.forward);
		Assert.Equal (-Vector3.forward, level2.transform.forward);
		Assert.Equal (Vector3.zero, upright.transform.eulerAngles);
		// newTarget retargets the arrow, which faces -z a frame later.
		arrow.newTarget (GameObject.Find ("culprit level 2").transform);
		Host.Frame ();
		Assert.Equal (-Vector3.forward, arrow.transform.forward);

		Scene.Load ("Level03");
		Scene.Make ("culprit level 2").transform.position = new Vector3 (0, 0, -10);
		SimpleLookAt elsewhere = Scene.Add<SimpleLookAt> ("Guard");
		Host.Frame ();
		Assert.Equal (Vector3.forward, elsewhere.transform.forward);
	}

	[Fact]
	public void trainsMoveForwardAtTheirSpeedAndTheRespawnPrintsWhatLeaves () {
		Scene.Load ("Level01");
		TrainMovement train = Scene.Add<TrainMovement> ("Metro");
		train.trainSpeed = 10;
		// Yaw 90 makes forward +x, so speed 10 for one second ends at (10, 0, 0).
		train.transform.eulerAngles = new Vector3 (0, 90, 0);
		TrainRespawn respawn = Scene.Add<TrainRespawn> ("Respawn");
		Host.Run (1);
		Assert.Equal (new Vector3 (10, 0, 0), train.transform.position);
		// The respawn prints the leaving object's name once.
		respawn.gameObject.SendMessage ("OnTriggerExit", train.gameObject.AddComponent<Collider> ());
		Assert.Equal (1, Scene.Count ("Metro"));
	}

	[Fact]
	public void theDogBarksOneSecondInEightAndPlayAndStopSwitchesItsSound () {
		Scene.Load ("Level01");
		AudioSource bark = Scene.Add<AudioSource> ("Dog Bark");
		bark.gameObject.AddComponent<dogBark> ();
		Host.Frame ();
		Assert.False (bark.enabled);
		// The bark is off until 7 s, on at 7.0 s and off again by 8.0 s, so it sounds for one
		// second in eight.
		Host.Run (6.8f);
		Assert.False (bark.enabled);
		Host.Run (0.2f);
		Assert.True (bark.enabled);
		Host.Run (1);
		Assert.False (bark.enabled);
		playAndStop music = Scene.Add<AudioSource> ("Music").gameObject.AddComponent<playAndStop> ();
		music.playSoundOFF ();
		Assert.False (music.GetComponent<AudioSource> ().enabled);
		music.playSoundON ();
		Assert.True (music.GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void hintsShowForTwoSecondsInTheirLevelAndTheDialogOpensInLevel03Only () {
		foreach (string level in new[] { "Level01", "Level10" }) {
			Scene.Load (level);
			TutorialTextScript tutorial = Scene.Add<TutorialTextScript> ("Tutorial");
			tutorial.level1 = Scene.Make ("Level 1 Hint", false);
			tutorial.level10 = Scene.Make ("Level 10 Hint", false);
			Host.Frame ();
			// Only the loaded level's hint shows, and both hide after two seconds.
			Assert.Equal (level == "Level01", tutorial.level1.activeSelf);
			Assert.Equal (level == "Level10", tutorial.level10.activeSelf);
			Host.Run (2);
			Assert.False (tutorial.level1.activeSelf || tutorial.level10.activeSelf);
		}
		foreach (string level in new[] { "Level03", "Level04" }) {
			Scene.Load (level);
			ShowDialoge dialog = Scene.Add<ShowDialoge> ("Dialog Trigger");
			dialog.dialoge = Scene.Make ("Dialog", false);
			Host.Frame ();
			// The dialog opens on start in Level03 but not in Level04.
			Assert.Equal (level == "Level03", dialog.dialoge.activeSelf);
		}
	}

	[Fact]
	public void screenSizesFollowThe800x480Layout () {
		Scene.Load ("MainMenu");
		Screen.width = 1280;
		Screen.height = 768;
		// Both values scale from 800x480: 400 × 1280 / 800 = 640 and 240 × 768 / 480 = 384.
		Assert.Equal (640, Utils.getX (400));
		Assert.Equal (384, Utils.getY (240), 3);
		Screen.width = 1920;
		Screen.height = 1080;
		Transform box = Scene.Make ("Box").transform;
		box.localScale = new Vector3 (1, 2, 1);
		box.localPosition = new Vector3 (3, 4, 5);
		// At 1920x1080, x scale and x position grow by a factor of about 1.18519 (1 to 1.18519, 3
		// to 3.55556) while y and z stay; getMultiObjectY gives 2 × 1.18519 = 2.37037.
		Utils.makeMultiresObject (box);
		Assert.Equal (new Vector3 (1.18519f, 2, 1), box.localScale);
		Assert.Equal (new Vector3 (3.55556f, 4, 5), box.localPosition);
		Assert.Equal (2.37037f, Utils.getMultiObjectY (box), 4);
		Screen.width = 1600;
		Screen.height = 960;
		GUITexture texture = Scene.Add<GUITexture> ("Button");
		texture.pixelInset = new Rect (100, 50, 200, 100);
		// 1600x960 is twice 800x480, so the inset doubles, taking both x and height from 100 to
		// 200.
		texture.gameObject.AddComponent<MultiresolutionObject> ();
		Host.Frame ();
		Assert.Equal (200, texture.pixelInset.x, 3);
		Assert.Equal (200, texture.pixelInset.height, 3);
		foreach (NetworkReachability reach in new[] { NetworkReachability.NotReachable, NetworkReachability.ReachableViaCarrierDataNetwork, NetworkReachability.ReachableViaLocalAreaNetwork }) {
			Application.internetReachability = reach;
			// Only NotReachable counts as offline.
			Assert.Equal (reach != NetworkReachability.NotReachable, Utils.isInternetConnected ());
		}
		// isBackKeyPressed is false before Escape and true after it.
		Assert.False (new Utils ().isBackKeyPressed ());
		Host.PressKey (KeyCode.Escape);
		Assert.True (new Utils ().isBackKeyPressed ());
	}

	[Fact]
	public void resetValuesRestoresPerRunStateAndKeepsTheRest () {
		// Each field gets a non-default value, so the fields that reset can be told apart from the
		// ones that keep their values.
		StaticVariables.mHealth = 10;
		StaticVariables.timeFloat = 5;
		StaticVariables.game_Pause = true;
		StaticVariables.TigerAttack = true;
		StaticVariables.isDeathAppear = true;
		StaticVariables.score = 7;
		StaticVariables.currentLevel = 4;
		StaticVariables.soundsEnabled = false;
		// mHealth returns to 100, timeFloat to 60 and the three flags to false, while score,
		// currentLevel and soundsEnabled keep their values.
		StaticVariables.resetValues ();
		Assert.Equal (100, StaticVariables.mHealth);
		Assert.Equal (60, StaticVariables.timeFloat);
		Assert.False (StaticVariables.game_Pause || StaticVariables.TigerAttack || StaticVariables.isDeathAppear);
		Assert.Equal (7, StaticVariables.score);
		Assert.Equal (4, StaticVariables.currentLevel);
		Assert.False (StaticVariables.soundsEnabled);
	}
}
