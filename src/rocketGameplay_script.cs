/*
 * Moves the rocket with W, A, S and D at 0.15 units per frame within fixed bounds, tilting it
 * while climbing or diving, and keeps its position on the game controller so the next scene
 * resumes there.
 */
using UnityEngine;

public class rocketGameplay_script : MonoBehaviour {
	
	private float moveSpeed;

	// Use this for initialization
	void Start () {

		transform.position = GameController_script.Control.rocketLastPos;
		
		moveSpeed = 0.15f;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Saved before this frame's move, so the stored value lags one frame.
		GameController_script.Control.rocketLastPos = new Vector2(transform.position.x, transform.position.y);
		
		Vector2 pos = transform.position;
		
		// Bounds are checked before stepping, so the rocket can pass a limit by up to one step; A
		// wins when both A and D are held.
		if (Input.GetKey(KeyCode.A) && transform.position.x > -8) {
			pos.x -= moveSpeed;	
		} else if (Input.GetKey(KeyCode.D)) {
			if (transform.position.x < 8) {
				pos.x += moveSpeed;	
			}		
		}
		
		if (Input.GetKey (KeyCode.W) && transform.position.y < 4.25f) {
			pos.y += moveSpeed;
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0,0,30), 4 * Time.deltaTime);
		} else if (Input.GetKey (KeyCode.S)) {
			if (transform.position.y > -4.25f) {			
			pos.y -= moveSpeed;
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0,0,-30), 4 * Time.deltaTime);
			}												
		}
		
		if (!Input.GetKey (KeyCode.S) && !Input.GetKey (KeyCode.W)) {
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0,0,0), 6 * Time.deltaTime);
		}
		
		transform.position = pos;
		
	}
}
