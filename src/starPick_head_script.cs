/*
 * Clicking the head costs 15 limit before tasks begin and 25 during Don't poke or Poke the star;
 * during Poke yourself it restores 10 and adds 150 score.
 */
using UnityEngine;

public class starPick_head_script : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown () {
		if (starpicking_CTRL_script.pokeStarted == false) {
			HUD_script.limitBarVal -= 15;
		}else if (HUD_script.toWorkString == "Don't poke." || HUD_script.toWorkString == "Poke the star.") {
			HUD_script.limitBarVal -= 25;
		} else if (HUD_script.toWorkString =="Poke yourself.") {
			HUD_script.limitBarVal += 10;
			GameController_script.Control.currentScore += 150;
		}
	}
}
