using UnityEngine;

public class ExitGame_esc_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Application.Quit has no effect in the editor, so only the log line shows there.
		if (Input.GetKeyDown(KeyCode.Escape)) {
		
		Application.Quit();
		print("Game exits!");

		}
		
	}
}
