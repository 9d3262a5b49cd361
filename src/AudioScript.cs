using UnityEngine;

/// <summary>
/// The component on "HudCamera" that the joysticks look up; they call none of its members.
/// </summary>
public class AudioScript : MonoBehaviour {

}
