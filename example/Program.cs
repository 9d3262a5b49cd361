// Plays Unity's part for the game's first path, MainMenu -> LevelSelection -> Level01 completed: it
// lays out each scene's objects, runs frames and gives the clicks, mouse and trigger. Every result it
// prints comes from the scripts in src/ running on the stand-ins in stubs/.
using System;
using UnityEngine;
using UnityEngine.UI;

// Makes a named object; passing false leaves it inactive, so GameObject.Find skips it, and its
// scripts get no Awake, Start or Update until it is activated.
GameObject make (string name, bool active = true) {
	GameObject go = new GameObject (name);
	go.SetActive (active);
	return go;
}

// MainMenu
Host.Reset ("MainMenu");
// Application.LoadLevel destroys every root object not kept by DontDestroyOnLoad, so the Level01
// print of whether "MM" is found tells whether a script kept this object through two level loads.
make ("MM");
GameObject loading = make ("Loading Screen");
Image loadingImage = loading.AddComponent<Image> ();
MainMenuScript menu = make ("Main Menu").AddComponent<MainMenuScript> ();
menu.loadingScreen = loading;
menu.PlayButton = make ("Play");
menu.RateButton = make ("Rate");
menu.MoreButton = make ("More");
menu.logo = make ("Logo");
menu.InnBtn = make ("Inn", false);
menu.OutBtn = make ("Out", false);
menu.InnAnim = make ("Inn Anim", false);
menu.outAnim = make ("Out Anim");
// The first frame runs Awake, then Start, then Update on MainMenuScript; a coroutine started there
// runs at once up to its first yield.
Host.Frame ();
Console.WriteLine ("-> loading image shown: " + loadingImage.enabled);
// About 22 frames of 0.1 s bring Time.time to 2.2, so a coroutine waiting 2 seconds has resumed by
// the second print.
Host.Run (2.2f);
Console.WriteLine ("-> loading image shown after 2 s: " + loadingImage.enabled);
// Called as the Play click would be; any LoadLevel it triggers destroys this scene's unkept
// objects, so the next section lays out LevelSelection afresh.
menu.playButton ();

// LevelSelection
Console.WriteLine ("-> level loaded: " + Application.loadedLevelName);
// All 17 buttons start half transparent and not interactable, so the loop below prints only the
// buttons that LevelSelectionScript changed in its first frame.
GameObject[] buttons = new GameObject[17];
for (int i = 0; i < buttons.Length; i++) {
	buttons [i] = make ("Level " + (i + 1));
	buttons [i].AddComponent<Image> ().color = new Color (1, 1, 1, 0.5f);
	buttons [i].AddComponent<Button> ().interactable = false;
}
LevelSelectionScript selection = make ("Level Selection").AddComponent<LevelSelectionScript> ();
selection.level = buttons;
// A new loading screen, because LoadLevel destroyed the MainMenu one.
selection.loadingScreen = loading = make ("Loading Screen");
loading.AddComponent<Image> ();
Host.Frame ();
for (int i = 0; i < buttons.Length; i++) {
	if (buttons [i].GetComponent<Button> ().interactable) {
		Console.WriteLine ("-> unlocked: " + buttons [i].name + ", alpha " + buttons [i].GetComponent<Image> ().color.a);
	}
}
selection.level1Button ();

// Level01
Console.WriteLine ("-> level loaded: " + Application.loadedLevelName + ", MM kept: " + (GameObject.Find ("MM") != null));
// CharacterController is a Collider, so it is the argument handed to the criminal's OnTriggerEnter
// below.
GameObject dog = make ("Police Dog");
dog.tag = "Player";
CharacterController dogCollider = dog.AddComponent<CharacterController> ();
Animation clips = dog.AddComponent<Animation> ();
// Each clip lasts 1 second; Animation.Play returns false for any other name.
foreach (string clip in new[] { "idle", "walk", "run", "walk2", "Run 2", "attack", "Smell" }) {
	clips.AddClip (new AnimationClip { length = 1 }, clip);
}
make ("HudCamera").AddComponent<AudioScript> ();
GameObject stick = make ("Joystick");
// HitTest places the rectangle at position times the 800x480 screen plus the inset: (80, 96)
// offset by -40 gives x 40..120 and y 56..136.
stick.transform.position = new Vector3 (0.1f, 0.2f, 0);
stick.AddComponent<GUITexture> ().pixelInset = new Rect (-40, -40, 80, 80);
stick.AddComponent<PlayerJoyStickMouse> ().player = dog.transform;
GameObject criminal = make ("Prisoner");
criminal.transform.position = new Vector3 (0, 0, 10);
SWS.splineMove path = criminal.AddComponent<SWS.splineMove> ();
// At speed 3 the criminal moves 0.3 units per 0.1 s frame from (0, 0, 10) toward (0, 0, 30).
path.waypoints = new[] { new Vector3 (0, 0, 30), new Vector3 (20, 0, 30) };
path.speed = 3;
Animator criminalAnimator = criminal.AddComponent<Animator> ();
TackleDown tackle = criminal.AddComponent<TackleDown> ();
tackle.dog = dog;
tackle.levelComp = make ("Level Complete Panel", false);
GameplayScript gameplay = make ("Gameplay Script").AddComponent<GameplayScript> ();
gameplay.hudObjects = new[] { stick };
make ("culpCamera").AddComponent<Camera> ().enabled = false;
gameplay.gameplaySounds = new[] { make ("GP").AddComponent<AudioSource> () };
make ("Level Complete").AddComponent<AudioSource> ().enabled = false;
Host.Frame ();

// The press is at the stick's centre and lasts one frame, because Frame clears it.
Input.mousePosition = new Vector3 (80, 96, 0);
Host.PressMouse ();
Host.Frame ();
// Moves the held mouse 30 pixels up, still inside the stick's rectangle, for 10 frames.
Input.mousePosition = new Vector3 (80, 126, 0);
Host.Run (1);
Console.WriteLine ("-> dog after the drag: at " + dog.transform.position + ", playing walk: " + clips.IsPlaying ("walk"));
Host.ReleaseMouse ();
Host.Frame ();

// SendMessage calls OnTriggerEnter on every script of the criminal, enabled or not, and only while
// the criminal is active.
criminal.SendMessage ("OnTriggerEnter", dogCollider);
// Vector3 == compares within 1e-5, so "stopped" is printed true only if nothing moved the criminal
// after the trigger.
Vector3 caughtAt = criminal.transform.position;
Host.Run (3.2f);
Console.WriteLine ("-> criminal caught: " + criminalAnimator.GetBool ("caught") + ", stopped: " + (criminal.transform.position == caughtAt) + ", dog attacking: " + clips.IsPlaying ("attack"));
Console.WriteLine ("-> completion panel shown: " + tackle.levelComp.activeSelf + ", HUD shown: " + stick.activeSelf);
// Host.Reset cleared the preferences, so these values come only from scripts during this run.
Console.WriteLine ("-> LevelUnlocked " + PlayerPrefs.GetInt ("LevelUnlocked") + ", visited " + PlayerPrefs.GetInt ("visited"));
