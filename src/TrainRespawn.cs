/*
 * Logs the name of each collider that leaves this object's trigger.
 */
using UnityEngine;

public class TrainRespawn : MonoBehaviour {

	public bool 	respawnTrain ;

	void OnTriggerExit(Collider col) {
		print(col.transform.name);

	}

}
