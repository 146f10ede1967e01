/*
 * Runs the title menu: it shows the stored high score and eases the logo and play button toward
 * fixed screen spots each frame. One second after load it opens the static canPlay gate, and only
 * then does the play button's click handler start the game.
 */
using UnityEngine;

public class MenuCTRL_script : MonoBehaviour {
	public GameObject gamelogoOBJ;
	public GameObject playButton;
	public GUIText highscoreTXT;
	public static bool canPlay;

//----------------------------------------------------------//
	void Start () {
		highscoreTXT.text = "Highscore: " + GameController_script.Control.highScore.ToString ();
		Time.timeScale = 1;
		gamelogoOBJ = GameObject.Find ("gameLogo_tex");
		playButton = GameObject.Find ("playButton_tex");
		canPlay = false;
		Invoke ("playInit", 1);
	}


	void Update () {
		highscoreTXT.text = "Highscore: " + GameController_script.Control.highScore.ToString ();

		Vector2 pos = new Vector2 (0, 1.73f);
		Vector2 pos02 = new Vector2 (0, -1.88f);

		gamelogoOBJ.transform.position = Vector2.Lerp (gamelogoOBJ.transform.position, pos, 5 * Time.deltaTime);
		playButton.transform.position = Vector2.Lerp (playButton.transform.position, pos02, 5 * Time.deltaTime);
	}

	void playInit(){
		canPlay = true;
	}
}
