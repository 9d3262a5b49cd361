using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Lays out a level's objects as its scene would, and reads what the game printed.</summary>
static class Scene {
	static StringWriter output;

	/// <summary>A fresh level: no objects, preferences or input; printed lines are captured.</summary>
	public static void Load (string level) {
		Host.Reset (level);
		StaticVariables.game_Pause = false;
		Console.SetOut (output = new StringWriter ());
	}

	public static GameObject Make (string name, bool active = true) {
		GameObject go = new GameObject (name);
		go.SetActive (active);
		return go;
	}

	public static T Add<T> (string name, bool active = true) where T : Component, new() {
		return Make (name, active).AddComponent<T> ();
	}

	/// <summary>How many printed lines hold the text.</summary>
	public static int Count (string text) {
		return output.ToString ().Split ('\n').Count (line => line.Contains (text));
	}

	/// <summary>The dog: tagged Player, with a CharacterController and the clips the scripts play.</summary>
	public static GameObject Dog () {
		GameObject dog = Make ("Police Dog");
		dog.tag = "Player";
		dog.AddComponent<CharacterController> ();
		Animation clips = dog.AddComponent<Animation> ();
		foreach (string clip in new[] { "idle", "walk", "run", "walk2", "Run 2", "attack", "Smell" }) {
			clips.AddClip (new AnimationClip { length = 1.5f }, clip);
		}
		return dog;
	}

	/// <summary>"Gameplay Script" with that HUD, the gameplay music "GP" on and "Level Complete" off.</summary>
	public static GameplayScript Gameplay (params GameObject[] hud) {
		GameplayScript gameplay = Add<GameplayScript> ("Gameplay Script");
		gameplay.hudObjects = hud;
		gameplay.gameplaySounds = new[] { Add<AudioSource> ("GP") };
		Add<AudioSource> ("Level Complete").enabled = false;
		return gameplay;
	}

	public static Camera Camera (string name) {
		Camera camera = Add<Camera> (name);
		camera.enabled = false;
		return camera;
	}

	public static bool On (string name) {
		return GameObject.Find (name).GetComponent<Behaviour> ().enabled;
	}
}
