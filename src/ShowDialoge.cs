using UnityEngine;

public class ShowDialoge : MonoBehaviour {
	
	public GameObject dialoge ;
	
	// Use this for initialization
	void Start () {
		
		
		// The dialogue panel opens automatically only in Level03; elsewhere its state is left
		// untouched.
		if (Application.loadedLevelName == "Level03"  ){
			
			dialoge.SetActive(true);
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
