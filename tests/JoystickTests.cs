/*
 * Tests PlayerJoyStick, which reads Input.touches, and PlayerJoyStickMouse, which reads the mouse
 * or, on Android, touches. The helper puts the stick at viewport (0.1, 0.2) with an 80 px inset,
 * centred on pixel (80, 96) at 800x480. Input inside the stick moves it by a clamped amount and
 * turns and moves the dog. Ending the input resets the stick and plays idle.
 */
using UnityEngine;
using Xunit;

public class JoystickTests {

	/// <summary>The dog and a stick at (0.1, 0.2) of the screen, 80 px wide: (40..120, 56..136) at 800x480.</summary>
	static T joystick<T> (out GameObject dog, float stickY = 0.2f) where T : MonoBehaviour, new() {
		dog = Scene.Dog ();
		Scene.Add<AudioScript> ("HudCamera");
		GameObject stick = Scene.Make ("Joystick");
		stick.transform.position = new Vector3 (0.1f, stickY, 0);
		stick.AddComponent<GUITexture> ().pixelInset = new Rect (-40, -40, 80, 80);
		T script = stick.AddComponent<T> ();
		typeof (T).GetField ("player").SetValue (script, dog.transform);
		Host.Frame ();
		return script;
	}

	static Touch touch (float x, float y, int fingerId = 0, TouchPhase phase = TouchPhase.Moved) {
		return new Touch { position = new Vector2 (x, y), fingerId = fingerId, phase = phase };
	}

	[Fact]
	public void touchJoystickTurnsAndMovesThePlayerThenResets () {
		Scene.Load ("Level01");
		PlayerJoyStick stick = joystick<PlayerJoyStick> (out GameObject dog);
		// 20 px right and 30 px up is about 0.067 viewport units, yet the stick ends 0.05 from
		// rest, so its travel is clamped.
		Input.touches = new[] { touch (100, 126) };
		Host.Run (0.5f);
		Assert.Equal (0.05f, Vector3.Distance (stick.transform.position, new Vector3 (0.1f, 0.2f, 0)), 4);
		Assert.True (dog.animation.IsPlaying ("walk"));
		Assert.InRange (dog.transform.eulerAngles.y, 1, 90);
		Assert.True (dog.transform.position.magnitude > 0.1f);
		Input.touches = new Touch[0];
		Host.Frame ();
		Assert.Equal (new Vector3 (0.1f, 0.2f, 0), stick.transform.position);
		Assert.True (dog.animation.IsPlaying ("idle"));
	}

	[Fact]
	public void touchJoystickFollowsItsOwnFingerResetsPastTheLeftQuarterAndIgnoresInputWhilePaused () {
		Scene.Load ("Level01");
		PlayerJoyStick stick = joystick<PlayerJoyStick> (out GameObject dog);
		// Finger 0 is outside the stick, while finger 1 is 34 px up, which clamps to 0.05 and puts
		// the stick at y 0.25.
		Input.touches = new[] { touch (300, 100), touch (80, 130, 1) };
		Host.Frame ();
		Assert.Equal (0.25f, stick.transform.position.y, 4);
		// 4 px is under the clamp, so the stick follows the finger to y 100/480.
		Input.touches = new[] { touch (80, 100, 1) };
		Host.Frame ();
		Assert.Equal (100 / 480f, stick.transform.position.y, 4);
		// x 300 is past 200, a quarter of the 800 px width, so the stick resets although finger 1
		// is still down.
		Input.touches = new[] { touch (300, 100, 1) };
		Host.Frame ();
		Assert.Equal (new Vector3 (0.1f, 0.2f, 0), stick.transform.position);
		Assert.True (dog.animation.IsPlaying ("idle"));
		Input.touches = new Touch[0];
		Host.Frame ();
		Vector3 at = dog.transform.position;
		// While paused, a touch over the stick is ignored and the dog stays where it is.
		StaticVariables.game_Pause = true;
		Input.touches = new[] { touch (80, 130) };
		Host.Run (0.5f);
		Assert.False (stick.isJoyStickTouched);
		Assert.Equal (at, dog.transform.position);
	}

	[Fact]
	public void mouseJoystickDragsOnDesktopAndFollowsItsFingerOnPhones () {
		Scene.Load ("Level01");
		PlayerJoyStickMouse stick = joystick<PlayerJoyStickMouse> (out GameObject dog);
		Input.mousePosition = new Vector3 (80, 100, 0);
		Host.PressMouse ();
		Host.Frame ();
		Input.mousePosition = new Vector3 (80, 130, 0);
		Host.Run (0.5f);
		Assert.Equal (1, Scene.Count ("Joystick Touch"));
		Assert.Equal (0.05f, stick.transform.position.y - 0.2f, 4);
		Assert.True (dog.animation.IsPlaying ("walk"));
		Assert.True (dog.transform.position.z > 0.1f);
		Host.ReleaseMouse ();
		Host.Frame ();
		Assert.Equal (new Vector3 (0.1f, 0.2f, 0), stick.transform.position);
		Assert.True (dog.animation.IsPlaying ("idle"));

		// On Android the same script follows finger 3 and resets on TouchPhase.Ended.
		Application.platform = RuntimePlatform.Android;
		Input.touches = new[] { touch (80, 130, 3) };
		Host.Frame ();
		Assert.Equal (0.05f, stick.transform.position.y - 0.2f, 4);
		Input.touches = new[] { touch (80, 130, 3, TouchPhase.Ended) };
		Host.Frame ();
		Assert.False (stick.isJoyStickTouched);
		Assert.Equal (new Vector3 (0.1f, 0.2f, 0), stick.transform.position);
		Assert.True (dog.animation.IsPlaying ("idle"));
	}

	[Fact]
	public void mouseJoystickDistanceBandsAndBackwardRule () {
		Scene.Load ("Level01");
		PlayerJoyStickMouse stick = joystick<PlayerJoyStickMouse> (out GameObject dog);
		// With the clamp raised to 0.1, offsets of 14, 24 and 40 px up fall in the walk2, walk and
		// run bands.
		stick.maxJoyDelta = 0.1f;
		Input.mousePosition = new Vector3 (80, 96 + 14, 0);
		Host.PressMouse ();
		Host.Frame ();
		Assert.True (dog.animation.IsPlaying ("walk2"));
		Input.mousePosition = new Vector3 (80, 96 + 24, 0);
		Host.Frame ();
		Assert.True (dog.animation.IsPlaying ("walk"));
		Input.mousePosition = new Vector3 (80, 96 + 40, 0);
		Host.Frame ();
		Assert.True (dog.animation.IsPlaying ("run"));

		Scene.Load ("Level01");
		// With the stick at y 0.1 its centre is pixel 48; pressing 18 px below that plays walk2
		// and backs the dog to about z -10 in one second.
		joystick<PlayerJoyStickMouse> (out dog, 0.1f);
		Input.mousePosition = new Vector3 (80, 48 - 18, 0);
		Host.PressMouse ();
		Host.Run (1);
		Assert.True (dog.animation.IsPlaying ("walk2"));
		Assert.Equal (-10, dog.transform.position.z, 1);
	}
}
