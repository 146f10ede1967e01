using UnityEngine;

public class SoltaDor_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The splash screen moves on to the menu after 4 seconds.
		Invoke("GotoMenu", 4.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void GotoMenu() {
		Application.LoadLevel ("menu");
		CancelInvoke("GotoMenu");
	}
}
