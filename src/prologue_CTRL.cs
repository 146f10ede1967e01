/*
 * Plays the prologue: a coroutine types each of three lines letter by letter, and textPos,
 * advanced by nextLine, drives both which line is typed and where Update moves the director and
 * actors objects. After the third line finishes, nextLine loads the instructions scene. Alongside
 * this, the camera background fades between red, green and blue as ColorChange steps colorMode
 * every half second.
 */
using UnityEngine;
using System.Collections;

public class prologue_CTRL : MonoBehaviour {
	float letterPause = 0.025f; // Adjustable speed for text movement
	
	public GUIText speechTXT; //This is where the text is displayed.
	private int textPos;
	private string[] textboxes = new string[3]; //text array
	public GameObject directorOBJ;
	public GameObject actorsOBJ;

	// Background color changing
	private int colorMode;
	private Color colorSwatch;

	// Use this for initialization
	void Start () {
		// Reset time
		Time.timeScale = 1;

		// Background color changing
		colorSwatch = new Color (0.5f, 0, 0, 1); // Red colour
		colorMode = 0;
		InvokeRepeating ("ColorChange", 0.5f, 0.5f);

		//Objects
		directorOBJ = GameObject.Find ("director_prologue");
		actorsOBJ = GameObject.Find ("actors");

		//Text
		textboxes [0] = "A crowd nine will fall from the sky.";
		textboxes [1] = "What do we do now?";
		textboxes [2] = "Let's go make a film!";
		speechTXT.text = string.Empty;
		StartCoroutine (TypeText ());

	}
	
	// Update is called once per frame
	void Update () {
		colorSwitching ();
		switch (textPos) {
		case 0:
			directorOBJ.transform.position = Vector2.Lerp(directorOBJ.transform.position, new Vector2(directorOBJ.transform.position.x, 0), 4 * Time.deltaTime);
				break;
		case 1:
			actorsOBJ.transform.position = Vector2.Lerp(actorsOBJ.transform.position, new Vector2 (actorsOBJ.transform.position.x, 2.5f), 4 * Time.deltaTime);
			directorOBJ.transform.position = Vector2.Lerp(directorOBJ.transform.position, new Vector2(directorOBJ.transform.position.x, -9.51f), 4 * Time.deltaTime);
			break;
		case 2:
			directorOBJ.transform.position = Vector2.Lerp(directorOBJ.transform.position, new Vector2(directorOBJ.transform.position.x, 0), 4 * Time.deltaTime);
			actorsOBJ.transform.position = Vector2.Lerp(actorsOBJ.transform.position, new Vector2 (actorsOBJ.transform.position.x, -7.23f), 4 * Time.deltaTime);
			break;
		}
	}

	IEnumerator TypeText () {
		foreach (char letter in textboxes[textPos].ToCharArray()) { //for each letter in the currently viewed text pane
			speechTXT.text += letter;
			yield return new WaitForSeconds (letterPause);
			// Once the whole line is shown, nextLine is scheduled 2.5 seconds later; for example,
			// the 18-letter second line types in about 0.45 seconds before that pause.
			if (speechTXT.text == textboxes[textPos]) {
				//finished typing
				Invoke ("nextLine", 2.5f);
				yield return null;
				StopCoroutine (TypeText ());
			}
		}
	}

	void colorSwitching(){
		switch (colorMode) {
			case 0:
				colorSwatch = new Color (0.5f, 0, 0, 1); // Red colour
			break;
			case 1:
				colorSwatch = new Color (0, 0.5f, 0, 1); // Green colour
			break;
			case 2:
				colorSwatch = new Color (0, 0, 0.5f, 1); // Blue colour
			break;
		}
		Camera.main.backgroundColor = Color.Lerp (Camera.main.backgroundColor, colorSwatch, 4 * Time.deltaTime);
	}

	void ColorChange(){
		// colorMode runs 0, 1, 2, 3 and then back to 0; value 3 matches no case in colorSwitching,
		// so the last blue target holds for that half second.
		if (colorMode < 3) {
			colorMode = colorMode + 1;
		} else {
			colorMode = 0;
		}
	}

	void nextLine () {
		switch (textPos) {
		case 0:
			textPos= 1;
			speechTXT.text = string.Empty;
			StartCoroutine (TypeText ());
			CancelInvoke ("nextLine");
			break;
		case 1:
			textPos = 2;
			speechTXT.text = string.Empty;
			StartCoroutine (TypeText ());
			CancelInvoke ("nextLine");
			break;
		case 2:
				//going to the instructions
			Application.LoadLevel ("instructions");
			break;
		}
	}
}
