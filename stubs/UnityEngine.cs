// A plain stand-in of the Unity engine (namespace UnityEngine), not Unity itself: only the types and
// members that the game's scripts in src/ use, with the behaviour those scripts rely on, so that they
// build and run under the .NET SDK. No physics, rendering, audio output or scene files. The host
// (the example, the tests) lays out objects and plays Unity's part through Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>Destroys at once: a GameObject with its children, or a component off its object.</summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject go) {
				go.destroy ();
			} else if (obj is Component c) {
				c.gameObject.components.Remove (c);
				Host.dropCoroutines ();
			}
		}

		/// <summary>Keeps the target's root object when Application.LoadLevel clears the scene.</summary>
		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null) {
				go.transform.root.gameObject.keep = true;
			}
		}
	}

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep, destroyed;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Animation animation { get { return GetComponent<Animation> (); } }

		public void SetActive (bool value) {
			active = value;
			if (!value) {
				Host.dropCoroutines ();
			}
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour) {
				Host.behaviours.Add (behaviour);
			}
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default (T);
		}

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find (string name) {
			return all.Find (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>Calls the named method on every script of an active object, enabled or not.</summary>
		public void SendMessage (string methodName, object value) {
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour behaviour) {
					Host.call (behaviour, methodName, value);
				}
			}
		}

		internal void destroy () {
			destroyed = true;
			all.Remove (this);
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.destroy ();
			}
			Host.dropCoroutines ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print (object message) { Console.WriteLine (message); }

		/// <summary>Runs the routine at once up to its first yield; Host resumes it in later frames.</summary>
		public Coroutine StartCoroutine (IEnumerator routine) { return Host.start (this, routine); }

		public Coroutine StartCoroutine (string methodName) {
			return Host.start (this, (IEnumerator) Host.method (GetType (), methodName).Invoke (this, null));
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeTime;
		internal int wakeFrame;
		internal bool dead;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Position, scale and rotation relative to the parent; the rotation is kept as the images of the
	/// local x, y and z axes, and Euler angles follow Unity's order (z, then x, then y) and left-handed
	/// axes.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 axisX = Vector3.right, axisY = Vector3.up, axisZ = Vector3.forward;

		/// <summary>Keeps the world position and rotation, as setting parent does in Unity.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position, r = right, u = up, f = forward;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				setAxes (r, u, f);
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		Vector3 rotate (Vector3 v) { return axisX * v.x + axisY * v.y + axisZ * v.z; }
		Vector3 unrotate (Vector3 v) { return new Vector3 (Vector3.Dot (v, axisX), Vector3.Dot (v, axisY), Vector3.Dot (v, axisZ)); }

		public Vector3 TransformDirection (Vector3 direction) {
			Vector3 d = rotate (direction);
			return parentTransform == null ? d : parentTransform.TransformDirection (d);
		}
		Vector3 inverseDirection (Vector3 d) {
			return unrotate (parentTransform == null ? d : parentTransform.inverseDirection (d));
		}
		Vector3 point (Vector3 p) {
			p = localPosition + rotate (Vector3.Scale (localScale, p));
			return parentTransform == null ? p : parentTransform.point (p);
		}
		Vector3 inversePoint (Vector3 p) {
			p = unrotate ((parentTransform == null ? p : parentTransform.inversePoint (p)) - localPosition);
			return new Vector3 (p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.point (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.inversePoint (value); }
		}
		public Vector3 right { get { return TransformDirection (Vector3.right).normalized; } }
		public Vector3 up { get { return TransformDirection (Vector3.up).normalized; } }
		public Vector3 forward { get { return TransformDirection (Vector3.forward).normalized; } }

		void setAxes (Vector3 r, Vector3 u, Vector3 f) {
			if (parentTransform != null) {
				r = parentTransform.inverseDirection (r);
				u = parentTransform.inverseDirection (u);
				f = parentTransform.inverseDirection (f);
			}
			axisX = r; axisY = u; axisZ = f;
		}

		static Vector3 euler (Vector3 e, Vector3 v) {
			double x = e.x * Math.PI / 180, y = e.y * Math.PI / 180, z = e.z * Math.PI / 180;
			v = new Vector3 ((float) (v.x * Math.Cos (z) - v.y * Math.Sin (z)), (float) (v.x * Math.Sin (z) + v.y * Math.Cos (z)), v.z);
			v = new Vector3 (v.x, (float) (v.y * Math.Cos (x) - v.z * Math.Sin (x)), (float) (v.y * Math.Sin (x) + v.z * Math.Cos (x)));
			return new Vector3 ((float) (v.x * Math.Cos (y) + v.z * Math.Sin (y)), v.y, (float) (-v.x * Math.Sin (y) + v.z * Math.Cos (y)));
		}
		static float degrees (double radians) {
			float d = (float) (radians * 180 / Math.PI) % 360;
			return d < 0 ? d + 360 : d;
		}

		/// <summary>The world rotation as Euler angles, each in 0..360.</summary>
		public Vector3 eulerAngles {
			get {
				Vector3 f = forward, r = right, u = up;
				return new Vector3 (degrees (Math.Asin (Math.Clamp (-f.y, -1, 1))), degrees (Math.Atan2 (f.x, f.z)), degrees (Math.Atan2 (r.y, u.y)));
			}
			set { setAxes (euler (value, Vector3.right), euler (value, Vector3.up), euler (value, Vector3.forward)); }
		}

		/// <summary>Rotates by Euler angles about the object's own axes.</summary>
		public void Rotate (Vector3 eulers) {
			Vector3 x = rotate (euler (eulers, Vector3.right)), y = rotate (euler (eulers, Vector3.up)), z = rotate (euler (eulers, Vector3.forward));
			axisX = x; axisY = y; axisZ = z;
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (Vector3 translation) { position += TransformDirection (translation); }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }

		/// <summary>Turns the forward axis to the target, keeping up toward world up; null does nothing.</summary>
		public void LookAt (Transform target) {
			if (target == null) {
				return;
			}
			Vector3 f = (target.position - position).normalized;
			if (f == Vector3.zero) {
				return;
			}
			Vector3 r = Vector3.Cross (Vector3.up, f);
			r = r.magnitude < 1e-6f ? right : r.normalized;
			setAxes (r, Vector3.Cross (f, r), f);
		}
	}

	public class Collider : Component { }

	public class CharacterController : Collider {
		public void Move (Vector3 motion) { transform.position += motion; }
	}

	public class Camera : Behaviour { }
	public class AudioSource : Behaviour { }

	public class Renderer : Component {
		public bool enabled = true;
	}
	public class MeshRenderer : Renderer { }

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool value) && value; }
	}

	/// <summary>A clip's length in seconds; the stand-in lets the host set it.</summary>
	public class AnimationClip : Object {
		public float length;
	}

	public class AnimationState {
		internal AnimationClip clip;
		internal bool playing;
		public float speed = 1;
		public float length { get { return clip.length; } }
	}

	/// <summary>Named clips, one playing at a time; a clip plays until another is played or Stop.</summary>
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this [string name] {
			get { return states.TryGetValue (name, out AnimationState state) ? state : null; }
		}
		public void AddClip (AnimationClip clip, string newName) {
			states [newName] = new AnimationState { clip = clip };
		}
		public bool Play (string animation) {
			AnimationState state = this [animation];
			if (state == null) {
				return false;
			}
			Stop ();
			state.playing = true;
			return true;
		}
		public void Stop () {
			foreach (AnimationState state in states.Values) {
				state.playing = false;
			}
		}
		public bool IsPlaying (string name) { return this [name] != null && this [name].playing; }
	}

	/// <summary>Hit by a screen point inside its pixelInset offset by position times the screen size.</summary>
	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public bool HitTest (Vector3 screenPosition) {
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains (screenPosition);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
		public bool Contains (Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude { get { return (float) Math.Sqrt (Dot (this, this)); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength) {
			return vector.magnitude > maxLength ? vector.normalized * maxLength : vector;
		}
		/// <summary>The angle in degrees between two directions, 0..180.</summary>
		public static float Angle (Vector3 from, Vector3 to) {
			float d = from.magnitude * to.magnitude;
			return d < 1e-10f ? 0 : (float) (Math.Acos (Math.Clamp (Dot (from, to) / d, -1, 1)) * 180 / Math.PI);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		/// <summary>Equal within 1e-5, as in Unity.</summary>
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum KeyCode { Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets the platform and reachability; LoadLevel clears the scene at once.</summary>
	public static class Application {
		public static string loadedLevelName = "";
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;

		/// <summary>Destroys every object that DontDestroyOnLoad did not keep; the host lays out the new level.</summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Console.WriteLine ("LoadLevel " + name);
			foreach (GameObject go in GameObject.all.ToArray ()) {
				if (go.transform.parent == null && !go.keep) {
					go.destroy ();
				}
			}
		}

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return ints.TryGetValue (key, out int value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	/// <summary>Touches and the mouse position hold until the host changes them; key and button
	/// presses last one frame (Host.PressKey, PressMouse, ReleaseMouse).</summary>
	public static class Input {
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches [index]; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
	}

	public static class Mathf {
		public static int Max (int a, int b) { return Math.Max (a, b); }
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	/// <summary>deltaTime is the frame's seconds times timeScale; time sums it.</summary>
	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}
}
