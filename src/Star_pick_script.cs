/*
 * A clickable star that spins in place; each click spawns an effect, plays a random sound, jumps
 * to a new random spot and size, and changes the shared limit bar and score according to the task
 * text set by the star-picking controller.
 */
using UnityEngine;

public class Star_pick_script : MonoBehaviour {
	
	private AudioSource playSND;
	public GameObject StarFX_obj;
	
	public AudioClip star1_snd;
	public AudioClip star2_snd;
	public AudioClip star3_snd;
	
	// Use this for initialization
	void Start () {
		playSND = GetComponent<AudioSource>();
		transform.position = new Vector2(Random.Range(-7.45f, 7.45f), Random.Range(-3.8f, 3.8f));
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0,0,4));
	}
	
	void OnMouseDown() {
		Instantiate (StarFX_obj, transform.position, transform.rotation);
		
		// Integer Random.Range excludes 4, giving 0 to 3, so values 2 and 3 both play star3_snd.
		int randomSND = Random.Range(0,4);
		switch (randomSND) {
		case 0:
		playSND.PlayOneShot(star1_snd);
		break;
		case 1:
		playSND.PlayOneShot(star2_snd);
		break;	
		default:
		playSND.PlayOneShot(star3_snd);
		break;	
		}				
		
		transform.position = new Vector2(Random.Range(-7.45f, 7.45f), Random.Range(-3.8f, 3.8f));
		
		if (GameController_script.Control.scene > 10) {
		float randomScale = Random.Range(0.35f, 0.75f); 
		transform.localScale = new Vector2(randomScale, randomScale);
		} else {
		float randomScale = Random.Range(0.45f, 0.85f); 
		transform.localScale = new Vector2(randomScale, randomScale);
		}
		
		// Clicks before the first task cost 15, or 25 after scene 18; clicks under the wrong task
		// cost more.
		if (starpicking_CTRL_script.pokeStarted == false) {
			if (GameController_script.Control.scene > 18) {
			HUD_script.limitBarVal -= 25;
			} else {
			HUD_script.limitBarVal -= 15;
			}
		} else if (HUD_script.toWorkString == "Don't poke." || HUD_script.toWorkString == "Poke yourself.") {
			if (GameController_script.Control.scene > 18) {
			HUD_script.limitBarVal -= 40;
			} else {
			HUD_script.limitBarVal -= 25;
			}
		} else if (HUD_script.toWorkString =="Poke the star.") {
			HUD_script.limitBarVal += 40;
			GameController_script.Control.currentScore += 250;
		}
								
	}
}
