/*
 * Waits six seconds after loading, then loads the bars_tone scene.
 */
using UnityEngine;

public class instructions_script : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Invoke("StartGameNow", 6.0f);
	}
	
	void StartGameNow() {
		Application.LoadLevel ("bars_tone");
	}
}
