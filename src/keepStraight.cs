using UnityEngine;

public class keepStraight : MonoBehaviour {

	/// <summary>
	/// Clears the rotation every frame so the object stays upright whatever its parent does.
	/// </summary>
	void  Update (){
		transform.eulerAngles = new Vector3(0,0,0);
	}
}
