/*
 * Loads the prologue scene when this object is clicked, but only once the menu controller has set
 * canPlay.
 */
using UnityEngine;

public class Menu_playBtn_script : MonoBehaviour {

	//----------------------------------------------------------//
	void Start () {
		
	}
	
	//----------------------------------------------------------//
	void Update () {
	    
	}

	void OnMouseDown(){
		if (MenuCTRL_script.canPlay) {
						print ("Go to cutscene!");
						Application.LoadLevel ("prologue");
				}
	}

}
