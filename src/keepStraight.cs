/*
 * Sets the object's world rotation to zero every frame, cancelling any parent rotation.
 */
using UnityEngine;

public class keepStraight : MonoBehaviour {

	void  Update (){
		transform.eulerAngles = Vector3.zero;
	}
}
