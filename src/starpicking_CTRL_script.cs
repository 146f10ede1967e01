/*
 * Runs the star-picking scene: it moves the finger sprite to the mouse, hands out a random task on
 * a timer by setting the shared task text, and drains or scores per frame while tasks run. The
 * star and head scripts read pokeStarted and the task text to judge clicks.
 */
using UnityEngine;

public class starpicking_CTRL_script : MonoBehaviour {

	private GameObject starfingerOBJ;
					
	public static bool pokeStarted;
	public static int PickingTask;
	
	private AudioSource source_snd;
	public AudioClip nexttask_snd;		

	// Use this for initialization
	void Start () {
		source_snd = GetComponent<AudioSource>();
		
		Time.timeScale = 1;
	
		pokeStarted = false;
		starfingerOBJ = GameObject.Find("starpicker_finger");
		
		// After scene 8 tasks come every 4 seconds from 2 seconds on; before, every 8 seconds from
		// 1.5 seconds.
		if (GameController_script.Control.scene > 8) {
		InvokeRepeating("GiveTask",2,4);	
		} else {
		InvokeRepeating("GiveTask",1.5f,8);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The z of 10 sets how far in front of the camera the mouse point is placed.
		starfingerOBJ.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)); // Finger control
	
		if (pokeStarted) {
			// While a task runs the bar drains each frame unless the task is Don't poke, which
			// instead adds 5 score per frame.
			if (HUD_script.toWorkString != "Don't poke." && GameController_script.Control.cutScene == false) {
				if (GameController_script.Control.scene > 8) {
					HUD_script.limitBarVal -= 0.85f;
				} else {
					HUD_script.limitBarVal -= 0.5f;
				}
			}
			
			if (HUD_script.toWorkString == "Don't poke.") {
					GameController_script.Control.currentScore += 5;
				}
			
		}
				
	}
	
	void GiveTask() {
		if (GameController_script.Control.cutScene == false) {
		if (pokeStarted == false) {
			pokeStarted = true;	
		}
		
		PickingTask = Random.Range(0,4);
		switch (PickingTask) {
			case 0:
			// Each task given adds one to positive; with positive at 3 a task is given and it
			// becomes 4, and the next call ends the scene and asks the controller to run GotoBars
			// after 1 second. Values 0 and 3 both give Poke the star.
			if (GameController_script.Control.positive < 4) {
			HUD_script.toWorkString = "Poke the star.";
			GameController_script.Control.positive += 1;
			source_snd.PlayOneShot(nexttask_snd);
			} else {
			GameController_script.Control.cutScene = true;
			GameController_script.Control.Invoke("GotoBars", 1);
			HUD_script.toWorkString = "Scene finished.";
			}
			break;
			case 1:
			if (GameController_script.Control.positive < 4) {
			HUD_script.toWorkString = "Poke yourself.";
			GameController_script.Control.positive += 1;
			source_snd.PlayOneShot(nexttask_snd);
			} else {
			GameController_script.Control.cutScene = true;
			GameController_script.Control.Invoke("GotoBars", 1);
			HUD_script.toWorkString = "Scene finished.";
			}			
			break;
			case 2:
			if (GameController_script.Control.positive < 4) {
			HUD_script.toWorkString = "Don't poke.";
			GameController_script.Control.positive += 1;
			source_snd.PlayOneShot(nexttask_snd);
			} else {
			GameController_script.Control.cutScene = true;
			GameController_script.Control.Invoke("GotoBars", 1);
			HUD_script.toWorkString = "Scene finished.";
			}			
			break;	
			default:
			if (GameController_script.Control.positive < 4) {
			HUD_script.toWorkString = "Poke the star.";
			GameController_script.Control.positive += 1;
			source_snd.PlayOneShot(nexttask_snd);
			} else {
			GameController_script.Control.cutScene = true;
			GameController_script.Control.Invoke("GotoBars", 1);
			HUD_script.toWorkString = "Scene finished.";
			}			
			break;					
			}
		} else {
		HUD_script.toWorkString = "Scene finished.";	
		}
	}
}
