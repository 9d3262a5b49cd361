using UnityEngine;

/// <summary>
/// On the criminal's eye ("LeftEye - crim"): while enabled, the player coming within viewDistance and
/// within half of viewAngle of the eye's forward fails the level through the level's GameFail.
/// </summary>
public class Detection_Script : MonoBehaviour {

	public Transform player;
	public GameFail gameFail;
	public float viewDistance = 10f;
	public float viewAngle = 60f;

	void Update () {
		Vector3 toPlayer = player.position - transform.position;
		if (toPlayer.magnitude <= viewDistance && Vector3.Angle (transform.forward, toPlayer) <= viewAngle / 2) {
			gameFail.GameFailedLevel7 ();
			// Seen once is enough: GameFail runs the failure on its next frame.
			enabled = false;
		}
	}
}
