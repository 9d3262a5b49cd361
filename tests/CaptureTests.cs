/*
 * Checks what the TackleDown catch does. capture builds the pieces a catch touches and runs one
 * frame. Each test then sends OnTriggerEnter by hand and reads cameras, sounds, animator flags,
 * PlayerPrefs and printed ad lines. Each Scene.Load clears preferences, so every level in the loop
 * starts from LevelUnlocked 0.
 */
using SWS;
using UnityEngine;
using Xunit;

public class CaptureTests {

	/// <summary>The dog, the capture cameras, the HUD, Level11's cone and eye, and the criminal on its path.</summary>
	static TackleDown capture (out GameObject dog) {
		dog = Scene.Dog ();
		foreach (string camera in new[] { "culpCamera", "culpCamera2", "culpCamera 2", "culpCamera 3", "culpCamera 8" }) {
			Scene.Camera (camera);
		}
		Scene.Gameplay (Scene.Make ("Joystick"));
		Scene.Add<MeshRenderer> ("coneRenderer");
		Scene.Add<Detection_Script> ("LeftEye - crim").player = dog.transform;
		// The eye sits 100 units from the dog at the origin, and FailTests finds a dog only 11
		// units ahead already unseen, so the eye cannot fail the level here.
		GameObject.Find ("LeftEye - crim").transform.position = new Vector3 (0, 0, -100);
		TackleDown tackle = Scene.Add<TackleDown> ("Prisoner");
		tackle.transform.position = new Vector3 (0, 0, 5);
		tackle.gameObject.AddComponent<splineMove> ().waypoints = new[] { new Vector3 (0, 0, 50) };
		tackle.gameObject.AddComponent<Animator> ();
		tackle.dog = dog;
		// The panel starts inactive, and its activeSelf shows when the level is complete.
		tackle.levelComp = Scene.Make ("Level Complete Panel", false);
		Host.Frame ();
		return tackle;
	}

	[Fact]
	public void capturingTheCriminalInLevel01CompletesItAfterThreeSeconds () {
		Scene.Load ("Level01");
		TackleDown tackle = capture (out GameObject dog);
		tackle.gameObject.SendMessage ("OnTriggerEnter", dog.GetComponent<CharacterController> ());
		Vector3 caughtAt = tackle.transform.position;
		Assert.True (Scene.On ("culpCamera"));
		Assert.False (Scene.On ("GP"));
		Assert.True (Scene.On ("Level Complete"));
		Assert.Null (GameObject.Find ("Joystick"));
		Assert.True (dog.animation.IsPlaying ("attack"));
		Assert.True (tackle.GetComponent<Animator> ().GetBool ("caught"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelUnlocked"));
		Assert.Equal (2, PlayerPrefs.GetInt ("visited"));
		// At 2.9 s neither the panel nor an ad line has appeared; 0.2 s more crosses three seconds
		// and both show, with one showAd 2 line.
		Host.Run (2.9f);
		Assert.False (tackle.levelComp.activeSelf);
		Assert.Equal (0, Scene.Count ("Ad asked"));
		Host.Run (0.2f);
		Assert.True (tackle.levelComp.activeSelf);
		Assert.Equal (1, Scene.Count ("Ad asked: showAd 2"));
		Assert.Equal (caughtAt, tackle.transform.position);
	}

	[Fact]
	public void eachLevelUnlocksItsNextAtOnceOrAfterThreeSecondsWithOneAdAndOnlyForThePlayer () {
		// Each row gives the level, LevelUnlocked after the catch (the level number plus one,
		// except Level17, which stays at 17), whether the panel shows at once, and which camera
		// turns on.
		var levels = new (string level, int unlocked, bool atOnce, string camera)[] {
			("Level02", 3, false, "culpCamera"), ("Level03", 4, false, "culpCamera"), ("Level04", 5, false, "culpCamera"),
			("Level05", 6, true, "culpCamera 2"), ("Level06", 7, false, "culpCamera"), ("Level07", 8, true, "culpCamera 2"),
			("Level08", 9, false, "culpCamera"), ("Level09", 10, false, "culpCamera"), ("Level10", 11, false, "culpCamera"),
			("Level11", 12, true, "culpCamera 3"), ("Level12", 13, true, "culpCamera"), ("Level14", 15, true, "culpCamera2"),
			("Level15", 16, true, "culpCamera 8"), ("Level17", 17, true, "culpCamera 2"),
		};
		foreach (var l in levels) {
			Scene.Load (l.level);
			TackleDown tackle = capture (out GameObject dog);
			// A Runner-tagged object that is not part of the dog is no catch: nothing unlocks and
			// the camera stays off.
			GameObject stranger = Scene.Make ("Stranger");
			stranger.tag = "Runner";
			tackle.gameObject.SendMessage ("OnTriggerEnter", stranger.AddComponent<Collider> ());
			Assert.Equal (0, PlayerPrefs.GetInt ("LevelUnlocked"));
			Assert.False (Scene.On (l.camera));
			GameObject part = Scene.Make ("Dog Head");
			part.transform.parent = dog.transform;
			tackle.gameObject.SendMessage ("OnTriggerEnter", part.AddComponent<Collider> ());
			// A collider on a child of the dog makes the catch, and sending it twice still yields
			// one showAd 2 line after 3.1 s.
			tackle.gameObject.SendMessage ("OnTriggerEnter", part.GetComponent<Collider> ());
			Assert.True (Scene.On (l.camera), l.level);
			Assert.Equal (l.unlocked, PlayerPrefs.GetInt ("LevelUnlocked"));
			Assert.Equal (l.atOnce, tackle.levelComp.activeSelf);
			Host.Run (3.1f);
			Assert.True (tackle.levelComp.activeSelf);
			Assert.Equal (1, Scene.Count ("Ad asked: showAd 2"));
			Assert.Equal (0, PlayerPrefs.GetInt ("visited"));
		}
		Assert.True (GameObject.Find ("Prisoner").GetComponent<Animator> ().GetBool ("caught"));
		Scene.Load ("Level11");
		TackleDown level11 = capture (out GameObject level11Dog);
		// With 16 saved, a Level11 catch leaves 16 instead of the 12 the loop saw, so it does not
		// lower a higher value.
		PlayerPrefs.SetInt ("LevelUnlocked", 16);
		level11.gameObject.SendMessage ("OnTriggerEnter", level11Dog.GetComponent<Collider> ());
		Assert.Equal (16, PlayerPrefs.GetInt ("LevelUnlocked"));
		// Level11's catch sets caught_gun and turns off both the cone renderer and the eye.
		Assert.True (level11.GetComponent<Animator> ().GetBool ("caught_gun"));
		Assert.False (GameObject.Find ("coneRenderer").GetComponent<MeshRenderer> ().enabled);
		Assert.False (GameObject.Find ("LeftEye - crim").GetComponent<Detection_Script> ().enabled);
	}
}
