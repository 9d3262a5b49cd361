// Part of the plain stand-in of the Unity engine, not Unity itself: the host's side of it. A host
// (the example, the tests) runs frames, gives one frame's input and starts a level afresh here;
// scripts' callbacks, coroutines and sent messages are run the way Unity runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static int frameCount;

		/// <summary>Clears every object, coroutine, preference and input, and sets the loaded level.</summary>
		public static void Reset (string level) {
			GameObject.all.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			PlayerPrefs.DeleteAll ();
			Input.touches = new Touch[0];
			Input.mousePosition = Vector3.zero;
			Input.keysDown.Clear ();
			Input.mouseDown = Input.mouseUp = false;
			Screen.width = 800;
			Screen.height = 480;
			Application.platform = RuntimePlatform.WindowsEditor;
			Application.internetReachability = NetworkReachability.NotReachable;
			Application.loadedLevelName = level;
			Time.time = 0;
			Time.timeScale = 1;
		}

		/// <summary>Runs one frame of that many seconds: Awake then Start for scripts not yet woken,
		/// Update for each enabled script on an active object, then the coroutines that are due.</summary>
		public static void Frame (float seconds = 0.1f) {
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in behaviours.ToArray ()) {
				if (live (b) && !b.awoken) {
					b.awoken = true;
					call (b, "Awake");
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray ()) {
				if (live (b) && b.awoken && !b.started && b.enabled) {
					b.started = true;
					call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray ()) {
				if (live (b) && b.started && b.enabled) {
					call (b, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!c.dead && frameCount >= c.wakeFrame && Time.time + 1e-4f >= c.wakeTime) {
					step (c);
				}
			}
			Input.keysDown.Clear ();
			Input.mouseDown = Input.mouseUp = false;
		}

		/// <summary>Runs frames of frameSeconds until that many seconds have passed.</summary>
		public static void Run (float seconds, float frameSeconds = 0.1f) {
			for (float t = 0; t < seconds - 1e-4f; t += frameSeconds) {
				Frame (frameSeconds);
			}
		}

		public static void PressKey (KeyCode key) { Input.keysDown.Add (key); }
		public static void PressMouse () { Input.mouseDown = true; }
		public static void ReleaseMouse () { Input.mouseUp = true; }

		static bool live (MonoBehaviour b) {
			return b.gameObject.activeInHierarchy && b.gameObject.components.Contains (b);
		}

		internal static MethodInfo method (Type type, string name) {
			return type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>Calls a script's method by name, if it has one; an exception is printed and the frame goes on.</summary>
		internal static void call (MonoBehaviour b, string name, params object[] args) {
			MethodInfo m = method (b.GetType (), name);
			if (m == null || m.GetParameters ().Length != args.Length) {
				return;
			}
			try {
				m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (b.GetType ().Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static Coroutine start (MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (c);
			step (c);
			return c;
		}

		/// <summary>Runs a coroutine to its next yield and sets when it resumes.</summary>
		static void step (Coroutine c) {
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine (c.owner.GetType ().Name + " coroutine: " + e);
				more = false;
			}
			if (!more) {
				c.dead = true;
				coroutines.Remove (c);
				return;
			}
			c.wakeFrame = frameCount + 1;
			c.wakeTime = c.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}

		/// <summary>Stops the coroutines of scripts whose object is no longer active or was destroyed.</summary>
		internal static void dropCoroutines () {
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!live (c.owner)) {
					c.dead = true;
					coroutines.Remove (c);
				}
			}
		}
	}
}
