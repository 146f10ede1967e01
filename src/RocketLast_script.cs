/*
 * Drives the final rocket: it creeps right each frame, every key press or click adds score, and
 * touching the object named earth_tex spawns explosions and ends the game a quarter second later.
 */
using UnityEngine;

public class RocketLast_script : MonoBehaviour {
	public GameObject explodeFX;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 pos = transform.position;
		pos.x = pos.x + 0.02f;
		transform.position = pos;
		// Keyboard
		if (Input.GetKeyDown (KeyCode.A)) {
			GameController_script.Control.currentScore += 10;
		} else if (Input.GetKeyDown (KeyCode.S)) {
			GameController_script.Control.currentScore += 10;
		} else if (Input.GetKeyDown (KeyCode.D)) {
			GameController_script.Control.currentScore += 10;
		} else if (Input.GetMouseButtonDown (0)) {
			GameController_script.Control.currentScore += 10;
		} 
	}

	void OnTriggerEnter2D (Collider2D hitEarth) {
		if (hitEarth.name == "earth_tex") {
			Instantiate (explodeFX, new Vector2(transform.position.x + 1, transform.position.y), Quaternion.Euler (0, 0, 0));
			Instantiate (explodeFX, new Vector2(transform.position.x + 1, transform.position.y), Quaternion.Euler (0, 0, 0));
			Invoke ("EndThisGame", 0.25f);
		}
	}

	/// <summary>
	/// Stops the music and sets gameEnd before switching to the bars_tone scene.
	/// </summary>
	void EndThisGame () {
		GameMusic_script.music.Stop ();
		GameController_script.Control.gameEnd = true;
		Application.LoadLevel ("bars_tone");
	}
}
