using UnityEngine;

public class ClearHighscore_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Space)){
			
			// Only clears when a save file exists, so the in-memory high score stays as is if
			// nothing was saved yet.
			if(System.IO.File.Exists(Application.persistentDataPath + "/cn_highscore.dat")){
				
				print ("score deleted!");

				// Zeroed in memory as well, otherwise a later Save from the end screen would write
				// the old value back.
				GameController_script.Control.highScore = 0;

				GameController_script.Control.Delete();
				
			}
			
		}
		
	}//end if cleared
}//end of script
