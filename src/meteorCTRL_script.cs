/*
 * Runs the meteor scene: it spawns meteors on a self-rescheduling timer and every ten seconds
 * posts a new instruction to the HUD. Tasks share the game controller's positive counter with the
 * puking scene. Once positive reaches 4, the next task call sets cutScene and asks the controller
 * to run GotoBars a second later; while cutScene stays set, calls only keep the HUD on Scene
 * finished.
 */
using UnityEngine;

public class meteorCTRL_script : MonoBehaviour {

	private float randomTime;
	public GameObject meteorOBJ;
	public static int meteorTask;
	// Sound effects
	AudioSource source_snd; //source sounds
	public AudioClip nexttask_snd; // Next task sound

	void Start () {
		source_snd = GetComponent<AudioSource> ();
		meteorTask = 0;
		if (GameController_script.Control.scene > 10) {
			randomTime = Random.Range(0.35f, 1.00f);
		} else {
			randomTime = Random.Range(0.5f, 1.5f);
		}
		// Scenes below 2 wait 2 seconds for the first task and later ones wait 1 second; scenes
		// above 2 also spawn the first meteor sooner.
		if (GameController_script.Control.scene < 2) {
			InvokeRepeating ("GiveTask", 2, 10);
		} else {
			InvokeRepeating ("GiveTask", 1, 10);
		}
		if (GameController_script.Control.scene > 2) {
			Invoke ("CreateMeteor", 0.25f);
		} else {
			Invoke ("CreateMeteor", 1);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Cancelling first drops any pending CreateMeteor call, so only one spawn chain runs. Each
	/// meteor spawns at x = 15 with a random height and spin, and the next is scheduled 0.25 to 1
	/// second later.
	/// </summary>
	void CreateMeteor() {
		CancelInvoke ("CreateMeteor");
		Instantiate (meteorOBJ, new Vector2 (15.0f, Random.Range(4, - 4)), Quaternion.Euler (0, 0, (Random.Range(0 ,360))));


		randomTime = Random.Range(0.25f, 1f);
		Invoke ("CreateMeteor", randomTime);
	}

	void GiveTask(){
		if (!GameController_script.Control.cutScene) {
			// The int range gives 0 to 3, so 3 falls to the default case and the hit-yourself task
			// comes up twice as often as each other task.
			meteorTask = Random.Range (0, 4);
			switch (meteorTask) {
				case 0:
					if (GameController_script.Control.positive < 4) {
						HUD_script.toWorkString = "Hit yourself to the meteors.";
						GameController_script.Control.positive += 1;
						source_snd.PlayOneShot (nexttask_snd);
					} else {
						GameController_script.Control.cutScene = true;
						GameController_script.Control.Invoke ("GotoBars", 1);
						HUD_script.toWorkString = "Scene finished.";
					}
					break;
				case 1:
					if (GameController_script.Control.positive < 4) {
						HUD_script.toWorkString = "Click the meteors.";
						GameController_script.Control.positive += 1;
						source_snd.PlayOneShot (nexttask_snd);
					} else {
						GameController_script.Control.cutScene = true;
						GameController_script.Control.Invoke ("GotoBars", 1);
						HUD_script.toWorkString = "Scene finished.";
					}
					break;
				case 2:
					if (GameController_script.Control.positive < 4) {
						HUD_script.toWorkString = "Dodge the meteors.";
						GameController_script.Control.positive += 1;
						source_snd.PlayOneShot (nexttask_snd);
					} else {
						GameController_script.Control.cutScene = true;
						GameController_script.Control.Invoke ("GotoBars", 1);
						HUD_script.toWorkString = "Scene finished.";
					}
					break;
				default:
					if (GameController_script.Control.positive < 4) {
						HUD_script.toWorkString = "Hit yourself to the meteors.";
						GameController_script.Control.positive += 1;
						source_snd.PlayOneShot (nexttask_snd);
					} else {
						GameController_script.Control.cutScene = true;
						GameController_script.Control.Invoke ("GotoBars", 1);
						HUD_script.toWorkString = "Scene finished.";
					}
					break;
			}
		} else {
			HUD_script.toWorkString = "Scene finished.";
		}
	}
}
