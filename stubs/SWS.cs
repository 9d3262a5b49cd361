// A small working replacement of the Simple Waypoint System's splineMove (an asset-store package that
// no registry serves), not the package itself: it moves its object along its waypoints at its speed
// each frame until Stop(). Only the members that the game's scripts and scenes use.
namespace SWS {
	using UnityEngine;

	public class splineMove : MonoBehaviour {
		public Vector3[] waypoints = new Vector3[0];
		public float speed = 5;
		int next;
		bool stopped;

		void Update () {
			if (stopped || next >= waypoints.Length) {
				return;
			}
			Vector3 toNext = waypoints [next] - transform.position;
			float step = speed * Time.deltaTime;
			if (toNext.magnitude <= step) {
				transform.position = waypoints [next];
				next++;
			} else {
				transform.position += toNext.normalized * step;
			}
		}

		public void Stop () {
			stopped = true;
		}

		public void ChangeSpeed (float value) {
			speed = value;
		}
	}
}
