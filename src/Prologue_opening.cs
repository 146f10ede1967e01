using UnityEngine;
using System.Collections;

/// <summary>
/// Opening card: types one dedication line, then loads the prologue 2.5 s after it finishes.
/// </summary>
public class Prologue_opening : MonoBehaviour {
	string textboxes; //text
	float letterPause = 0.0250f; // Adjustable speed for text movement

	void Start() {
		Time.timeScale = 1;
		textboxes = "This game is dedicated to people who\nare crazy when a rocket falls.";
		// Needs a GUIText on this object; text starts empty so typing builds it up.
		guiText.text = string.Empty;
		StartCoroutine (TypeText ());
	}


	IEnumerator TypeText () {
		foreach (char letter in textboxes.ToCharArray()) { //for each letter in the currently viewed text pane
			guiText.text += letter;
			yield return new WaitForSeconds (letterPause);
			if (guiText.text == textboxes) {
				//finished typing
				Invoke ("nextLine", 2.5f);
				yield return null;
				StopCoroutine (TypeText ());
			}
		}
	}
	
	void nextLine () {
			//going to prologue
			Application.LoadLevel ("prologue_line");
	}
}
