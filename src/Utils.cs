/*
 * Static helpers scale layout values to the current screen. getX, percX, getY and percY map values
 * on an 800 by 480 scale to pixels. getVector3 and the multires methods multiply x values by a
 * fixed ratio times the screen's width-to-height ratio, so widths track the aspect ratio. It also
 * reports the Escape key and network reachability.
 */
using UnityEngine;

public class Utils {

	/// <summary>
	/// The percentage step cancels out, leaving valX / 800 * Screen.width; 400 on a 1920-wide
	/// screen gives 960. percX computes the same.
	/// </summary>
	public	static float getX(float valX){
		float per = valX/800f*100;
		float val = per/100*Screen.width;
		return val;
	}
	
	// Method to scale the y axis
	public	static float getY(float valY){
		// Same as getX on the height: 240 on a 1080-high screen gives 540.
		float per = valY/480f*100;
		float val = per/100*Screen.height;
		return val;
	}
	
	// Method to check if back key pressed
	public  bool isBackKeyPressed(){
		// Not static, so it needs a Utils instance; GetKeyDown is true only in the frame the key
		// goes down.
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	public static float percX(float valX){
		float per = valX/800f*100;
		float val = per/100*Screen.width;
		return val;
	}
	public static float percY(float valY){
		
		float per = valY/480f*100;
		float val = per/100*Screen.height;
		return val;
	}
	/// <summary>
	/// Only x changes, by 0.6 times width/height: 10 on 1920x1080 becomes about 10.67.
	/// </summary>
	public static Vector3 getVector3(Vector3 vect){
		vect.x = vect.x  * 480f/800f * Screen.width / Screen.height;
		return vect;
	}
	/// <summary>
	/// Scales localScale.x and localPosition.x in place by 640/960 times width/height, about 1.185
	/// on 1920x1080; the y and z values of both stay as they were.
	/// </summary>
	public static void makeMultiresObject(Transform obj){
		float localScaleX = obj.localScale.x;
		float localScaleY = obj.localScale.y;
		
		float scaleX =   localScaleX * 640f/960f * Screen.width / Screen.height;
		float scaleY =   localScaleY * 640f/960f * Screen.width / Screen.height;
		obj.localScale = new Vector3(scaleX,obj.localScale.y,obj.localScale.z);
		
		float positionX =obj.localPosition.x  * 640f/960f * Screen.width / Screen.height;
		
		obj.localPosition = new Vector3(positionX,obj.localPosition.y,obj.localPosition.z);
	}
	
	/// <summary>
	/// Returns the same x scale as makeMultiresObject without changing the transform;
	/// getMultiObjectY applies that factor to the y scale.
	/// </summary>
	public static float  getMultiObjectX(Transform obj){
		float localScaleX = obj.localScale.x;
		float scaleX = localScaleX * 640f/960f * Screen.width / Screen.height;
		return scaleX;
		
	}
	public static float  getMultiObjectY(Transform obj){
		float localScaleY =obj.localScale.y;
		float scaleY =   localScaleY * 640f/960f * Screen.width / Screen.height;
		return scaleY;
	}	
	public static float getMultiObjPosX(float x){
		
		float positionX =x  * 640f/960f * Screen.width / Screen.height;
		
		return positionX;
		
	}
	
	/// <summary>
	/// True for carrier data or local network reachability, false when NotReachable; it does not
	/// test whether any server answers.
	/// </summary>
	public static bool  isInternetConnected() {
		return  (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
			|| (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
	}
}
