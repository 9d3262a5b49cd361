/*
 * Covers losing a level and the runner scripts around it. failScene builds a GameFail trigger with
 * a hidden dialog, an idle metro animator and a moving culprit, plus a Runner-tagged body whose
 * collider sits on a child. eyeScene adds a Detection_Script at the origin, aimed along z at a dog
 * the test places. Tests fire triggers with SendMessage or call GameFailedLevel7 directly. They
 * then check the camera, sounds and dialog, and that the ad and analytics lines print once even
 * when the failure repeats.
 */
using SWS;
using UnityEngine;
using Xunit;

public class FailTests {

	/// <summary>The fail trigger with its dialog, metro and culprit, the fail camera and sounds, and a runner.</summary>
	static GameFail failScene (out Collider runner) {
		Scene.Gameplay (Scene.Make ("Joystick"));
		Scene.Camera ("culpCamerafail");
		// Both fail sounds start off, so Scene.On shows which ones the failure enables.
		Scene.Add<AudioSource> ("level fail").enabled = false;
		Scene.Add<AudioSource> ("people hurting").enabled = false;
		Scene.Add<MeshRenderer> ("coneRenderer");
		GameFail fail = Scene.Add<GameFail> ("Fail Trigger");
		fail.failDailog = Scene.Make ("Fail Dialog", false);
		fail.metro = Scene.Make ("Metro");
		fail.metro.AddComponent<Animator> ().enabled = false;
		fail.culprit = Scene.Make ("Culprit");
		fail.culprit.AddComponent<splineMove> ().waypoints = new[] { new Vector3 (0, 0, 50) };
		GameObject body = Scene.Make ("Runner");
		body.tag = "Runner";
		// The collider's own object is untagged, yet it counts as a runner through its tagged
		// parent.
		runner = Scene.Add<Collider> ("Runner Legs");
		runner.transform.parent = body.transform;
		Host.Frame ();
		return fail;
	}

	[Fact]
	public void aRunnerEscapingFailsLevel01AndLeavingStopsTheCulprit () {
		Scene.Load ("Level01");
		GameFail fail = failScene (out Collider runner);
		fail.gameObject.SendMessage ("OnTriggerEnter", runner);
		Assert.True (fail.metro.GetComponent<Animator> ().enabled);
		Assert.True (Scene.On ("culpCamerafail"));
		Assert.Equal (1, Scene.Count ("Ad asked: showAd 2"));
		Assert.False (Scene.On ("GP"));
		Assert.True (Scene.On ("level fail"));
		Assert.Null (GameObject.Find ("Joystick"));
		Assert.True (fail.failDailog.activeSelf);
		Assert.Equal (1, Scene.Count ("Analytics screen: Level Fail Level01"));
		// After one frame the runner leaves, and the culprit then holds still for a second, so
		// leaving stops its spline.
		Host.Frame ();
		fail.gameObject.SendMessage ("OnTriggerExit", runner);
		Vector3 stoppedAt = fail.culprit.transform.position;
		Host.Run (1);
		Assert.Equal (stoppedAt, fail.culprit.transform.position);
	}

	[Fact]
	public void eachRunnerLevelFailsWithItsScreenNameAndOnlyForARunner () {
		// Levels 05 to 07 name their screen Level Failed, and the others Level Fail.
		foreach (var l in new[] { ("Level04", "Level Fail"), ("Level05", "Level Failed"), ("Level06", "Level Failed"), ("Level07", "Level Failed"), ("Level12", "Level Fail") }) {
			Scene.Load (l.Item1);
			GameFail fail = failScene (out Collider runner);
			fail.gameObject.SendMessage ("OnTriggerEnter", Scene.Add<Collider> ("Passenger"));
			Assert.False (fail.failDailog.activeSelf);
			fail.gameObject.SendMessage ("OnTriggerEnter", runner);
			Assert.True (fail.failDailog.activeSelf && Scene.On ("culpCamerafail"));
			Assert.Equal (1, Scene.Count ("Analytics screen: " + l.Item2 + " " + l.Item1));
			// A second runner collider, this time on the tagged body itself, does not repeat the
			// failure: the ad line is still counted once.
			fail.gameObject.SendMessage ("OnTriggerEnter", runner.transform.parent.gameObject.AddComponent<Collider> ());
			Assert.Equal (1, Scene.Count ("Ad asked: showAd 2"));
		}
	}

	/// <summary>The dog at that position, seen by the criminal's eye at the origin looking along z.</summary>
	static Detection_Script eyeScene (Vector3 dogAt, out GameFail fail) {
		fail = failScene (out _);
		Detection_Script eye = Scene.Add<Detection_Script> ("LeftEye - crim");
		eye.player = Scene.Dog ().transform;
		eye.player.position = dogAt;
		eye.gameFail = fail;
		return eye;
	}

	[Fact]
	public void theCriminalSeeingTheDogFailsLevel02Once () {
		Scene.Load ("Level02");
		// At (1, 0, 5) the dog is about 5.10 units away and 11.3 degrees off the eye's forward
		// axis, inside both limits.
		eyeScene (new Vector3 (1, 0, 5), out GameFail fail);
		Host.Run (0.2f);
		Assert.False (GameObject.Find ("coneRenderer").GetComponent<MeshRenderer> ().enabled);
		Assert.True (Scene.On ("people hurting") && Scene.On ("level fail"));
		Assert.False (Scene.On ("GP"));
		Assert.Null (GameObject.Find ("Joystick"));
		Assert.True (fail.failDailog.activeSelf);
		// After two more seconds people hurting is off again, and the ad and analytics lines are
		// still single.
		Host.Run (2);
		Assert.False (Scene.On ("people hurting"));
		Assert.Equal (1, Scene.Count ("Ad asked: showAd 2"));
		Assert.Equal (1, Scene.Count ("Analytics screen: Level Fail Level02"));
	}

	[Fact]
	public void theEyeSeesOnlyWithinItsDistanceAndAngleWhileEnabledAndTheFailureRunsOnce () {
		// Each point breaks one limit. (0, 0, 11) is straight ahead but 11 units away. (5, 0, 1)
		// is 5.10 units away like the seen point, but 78.7 degrees aside. (0, 0, -3) is behind the
		// eye.
		foreach (Vector3 unseen in new[] { new Vector3 (0, 0, 11), new Vector3 (5, 0, 1), new Vector3 (0, 0, -3) }) {
			Scene.Load ("Level11");
			eyeScene (unseen, out GameFail fail);
			Host.Run (0.5f);
			Assert.False (fail.failDailog.activeSelf);
		}
		Scene.Load ("Level11");
		// (0, 0, 3) is in view, so the hidden dialog shows that a disabled Detection_Script does
		// nothing.
		eyeScene (new Vector3 (0, 0, 3), out GameFail hidden).enabled = false;
		Host.Run (0.5f);
		Assert.False (hidden.failDailog.activeSelf);
		foreach (string level in new[] { "Level10", "Level11" }) {
			Scene.Load (level);
			GameFail fail = failScene (out _);
			// Two calls still give one dialog, one ad line and one analytics line after a second.
			fail.GameFailedLevel7 ();
			fail.GameFailedLevel7 ();
			Host.Run (1);
			Assert.True (fail.failDailog.activeSelf);
			Assert.Equal (1, Scene.Count ("Ad asked: showAd 2"));
			Assert.Equal (1, Scene.Count ("Analytics screen: Level Fail " + level));
		}
	}

	[Fact]
	public void aRunnerAtTheStationPlaysTheCutsceneAndOkSendsTheSecondRunner () {
		Scene.Load ("Level06");
		GameObject dog = Scene.Dog ();
		Scene.Gameplay (Scene.Make ("Joystick"));
		Scene.Camera ("culpCamerafail");
		TargetLookAt arrow = Scene.Add<TargetLookAt> ("Runner Arrow");
		SimulateToNextStation station = Scene.Add<SimulateToNextStation> ("Station");
		station.dog = dog;
		station.Runner = Scene.Make ("Prisoner_01");
		station.Runner.tag = "Runner";
		station.Runner.AddComponent<Animator> ();
		// The runner starts turned 90 degrees and must face +z after the cutscene.
		station.Runner.transform.eulerAngles = new Vector3 (0, 90, 0);
		station.insideRunner = Scene.Make ("Inside Runner", false);
		station.secObj = Scene.Make ("Station Panel", false);
		station.metro = Scene.Make ("Metro");
		station.metro.AddComponent<Animator> ().enabled = false;
		station.runner2 = Scene.Make ("Prisoner_02-2", false);
		Host.Frame ();
		station.gameObject.SendMessage ("OnTriggerEnter", station.Runner.AddComponent<Collider> ());
		Assert.True (station.metro.GetComponent<Animator> ().enabled);
		// The joystick is not found now but is found again after okPressed, so the cutscene hides
		// it rather than destroying it.
		Assert.Null (GameObject.Find ("Joystick"));
		Assert.False (station.Runner.activeSelf);
		Assert.True (station.insideRunner.activeSelf);
		Assert.True (Scene.On ("culpCamerafail"));
		Assert.True (dog.animation.IsPlaying ("idle"));
		Assert.True (station.Runner.GetComponent<Animator> ().GetBool ("idled"));
		Assert.Equal (Vector3.forward, station.Runner.transform.forward);
		Assert.True (station.secObj.activeSelf);
		station.okPressed ();
		Assert.False (Scene.On ("culpCamerafail") || station.secObj.activeSelf);
		Assert.NotNull (GameObject.Find ("Joystick"));
		Assert.True (station.runner2.activeSelf);
		Assert.Equal (station.runner2.transform, arrow.target);
	}

	[Fact]
	public void aRunnerEnteringTheRunTriggerWalksAndSpeedsUpTwoSecondsLater () {
		Scene.Load ("Level04");
		RunTrigger trigger = Scene.Add<RunTrigger> ("Run Trigger");
		GameObject[] runners = { Scene.Make ("Prisoner"), Scene.Make ("Prisoner 2") };
		foreach (GameObject runner in runners) {
			runner.tag = "Runner";
			runner.AddComponent<Animator> ();
			runner.AddComponent<splineMove> ();
		}
		Host.Frame ();
		// Runner one enters at time 0 and starts walking at once.
		trigger.gameObject.SendMessage ("OnTriggerEnter", runners [0].AddComponent<Collider> ());
		Assert.True (runners [0].GetComponent<Animator> ().GetBool ("walkBool"));
		Host.Run (1);
		trigger.gameObject.SendMessage ("OnTriggerEnter", runners [1].AddComponent<Collider> ());
		// At 1.9 s runner one is at speed 5 and at 2.1 s at 6.5, while runner two, in since 1 s,
		// is still at 5, so each delay counts from that runner's own entry.
		Host.Run (0.9f);
		Assert.Equal (5, runners [0].GetComponent<splineMove> ().speed);
		Host.Run (0.2f);
		Assert.Equal (6.5f, runners [0].GetComponent<splineMove> ().speed);
		Assert.Equal (5, runners [1].GetComponent<splineMove> ().speed);
	}
}
