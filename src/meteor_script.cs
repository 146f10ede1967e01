/*
 * A meteor that drifts left at a random per-frame speed, spins and leaves a trail; being clicked,
 * hit by the rocket or allowed to pass changes the shared limit bar and score depending on the
 * task text. Later scenes give faster, more varied meteors and bigger penalties.
 */
using UnityEngine;

public class meteor_script : MonoBehaviour {
	
	private const int MAX_METEOR_SPRITES = 3;

	private float moveSpeed;
	private TrailRenderer tr;
	
	public Sprite meteor1;
	public Sprite meteor2;
	public Sprite meteor3;
	
	private float objScale;
	public int randomSprite;
	public GameObject destroyFX;
	
	// Use this for initialization
	void Start () {
		if (GameController_script.Control.scene > 10) {
		moveSpeed = Random.Range(0.085f, 0.25f); // Physics engine tunneling bug - do not go too high
		objScale = Random.Range(0.3f, 1.15f);
		} else {
		moveSpeed = Random.Range(0.05f, 0.15f); // Physics engine tunneling bug - do not go too high
		objScale = Random.Range(0.4f, 0.85f);
		}
		
		randomSprite = Random.Range(0,MAX_METEOR_SPRITES);
		
		changeSprite();
		
		tr = gameObject.GetComponent<TrailRenderer>();
		tr.sortingLayerName = "Default"; 
		tr.sortingOrder = 1;
		
		// Trail width and lifetime follow the meteor's size and speed, e.g. scale 0.5 and speed
		// 0.1 give width 1.5 and a 0.6-second trail.
		tr.startWidth = objScale * 3;
		tr.time = moveSpeed + 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0,0,randomSprite + 2));
		transform.localScale = new Vector2(objScale, objScale);

		Vector2 pos = transform.position;
		pos.x -= moveSpeed;
		transform.position = pos;
	
		// Once fully past the left edge at x = -10 minus its own scale, the meteor counts as
		// missed: penalised if the task was to click or hit it, scored if the task was to dodge.
		if (transform.position.x < -(10 + objScale)) {
			if (HUD_script.toWorkString == "Click the meteors." || HUD_script.toWorkString == "Hit yourself to the meteors.") {
				if (GameController_script.Control.scene > 15) {
				HUD_script.limitBarVal -= 30;	
				} else {
				HUD_script.limitBarVal -= 10;	
				}
			}
		
			if (HUD_script.toWorkString == "Dodge the meteors.") {
				GameController_script.Control.currentScore += 100;
			}

			Destroy(gameObject);
		}	
	}
	
	void OnMouseDown() {
		if (HUD_script.toWorkString != "Click the meteors.") {
			if (GameController_script.Control.scene > 15) {
			HUD_script.limitBarVal -= 30;	
			} else {
			HUD_script.limitBarVal -= 10;	
			}
		} else if (HUD_script.toWorkString == "Click the meteors.") {
			GameController_script.Control.currentScore += 150;
		}
		DestroyMeteor();
	}
	
	void OnCollisionEnter2D(Collision2D hitPlayer) {
		// Only the object named rocket counts; the meteor is destroyed on that contact even during
		// a cutscene, but scoring is skipped then.
		if (hitPlayer.collider.name == "rocket") { 
			if (GameController_script.Control.cutScene == false) {
				if (HUD_script.toWorkString != "Hit yourself to the meteors." && HUD_script.toWorkString != "Scene finished.") {
					if (GameController_script.Control.scene > 15) {
					HUD_script.limitBarVal -= 30;	
					} else {
					HUD_script.limitBarVal -= 10;	
					}
				} else if (HUD_script.toWorkString =="Hit yourself to the meteors.") {
					GameController_script.Control.currentScore += 200;
				}
			}
		 DestroyMeteor();
		}
	}
	
	void DestroyObject() {
		Destroy(gameObject);
	}
	
	void changeSprite() {
		switch (randomSprite) {
		case 0:
			gameObject.GetComponent<SpriteRenderer>().sprite = meteor1;
			break;
		case 1:
			gameObject.GetComponent<SpriteRenderer>().sprite = meteor2;
			break;
		case 2:
			gameObject.GetComponent<SpriteRenderer>().sprite = meteor3;
			break;
		default:
			randomSprite = Random.Range(0,MAX_METEOR_SPRITES);
			changeSprite();
			break;
		}	
	}
	
	void DestroyMeteor() {
		Instantiate (destroyFX, transform.position, Quaternion.Euler (0,0,0));
		gameObject.renderer.enabled = false;
		gameObject.collider2D.enabled = false;
		
		// Hiding the renderer and collider stops further clicks and collisions, and zero speed
		// keeps it from reaching the left edge and being judged again before the delayed destroy.
		moveSpeed = 0;
		
		Invoke("DestroyObject",1.0f); 			
	}
}
