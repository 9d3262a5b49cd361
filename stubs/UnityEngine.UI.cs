// A plain stand-in of Unity's UI package (namespace UnityEngine.UI), not Unity itself: only the
// Image and Button members that the game's scripts use. Nothing is drawn.
using System;

namespace UnityEngine.UI {

	public class Image : Behaviour {
		float fill = 1;
		public Color color = Color.white;
		/// <summary>Clamped to 0..1, as in Unity.</summary>
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0f, 1f); } }
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}
