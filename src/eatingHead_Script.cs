using UnityEngine;

/// <summary>
/// Moves the head between three columns with A and D and checks the eat key S against the dessert
/// in that column.
/// </summary>
public class eatingHead_Script : MonoBehaviour {

	// teeth object & animation related vars
	private int headPos;
	private GameObject teethOBJ;
	private Animator teethAnim;
	public GameObject eatFX_obj;
	private bool canEat;



	/* SCRIPT METHODS*/
	// Use this for initialization
	void Start () {
	//teeth
		teethOBJ = GameObject.Find ("eatingHead_teeth");
		teethAnim = teethOBJ.GetComponent<Animator> ();

		// Start in the middle column, 1 of 0 to 2.
		headPos = 1;
		canEat = true;
	}

	// Update is called once per frame
	void Update () {
		//head position
		headPosition ();

		//teeth movements
		if (!teethAnim.GetBool ("eating")) {

			//keyboard check based on A/D
			if (Input.GetKeyDown (KeyCode.A)) {
				
				// Moving left from the leftmost column wraps to the rightmost one; D wraps the
				// other way.
				if (headPos > 0) {
					//move back
					headPos--;
					// After each move eating is locked for 0.35 s so the head has time to slide
					// over before a bite counts.
					canEat = false;
					Invoke("setEat",0.35f);
				} else {
					//reset pos
					headPos = 2;
					canEat = false;
					Invoke("setEat",0.35f);
				}
			} else if (Input.GetKeyDown (KeyCode.D)) {
				if (headPos < 2) {
					//move forward
					headPos++;
					canEat = false;
					Invoke("setEat",0.35f);
				} else {
					//reset pos
					headPos = 0;
					canEat = false;
					Invoke("setEat",0.35f);
				}
			}
		}
		
		//eating
		if (Input.GetKeyDown (KeyCode.S) && !teethAnim.GetBool("eating") && !eatingCTRL_script.DessertsSwapping && canEat) {
			//play animation
			if(!GameController_script.Control.cutScene){
				switch(headPos){
			case 0:
				
				//TASK
				
				if (HUD_script.toWorkString == "Eat the cake." && GameObject.Find ("cake").GetComponent<Transform> ().position.x == -3.65f ||
				    HUD_script.toWorkString == "Eat the poop." && GameObject.Find ("poop").GetComponent<Transform> ().position.x == -3.65f ||
				    HUD_script.toWorkString == "Eat the cupcake." && GameObject.Find ("cupcake").GetComponent<Transform> ().position.x == -3.65f) {
				
					// A correct bite gives 100 points and refills the bar by 10; HUD_script caps
					// it at 135.
					GameController_script.Control.currentScore += 100;
					HUD_script.limitBarVal += 10f;
				} else {
				
					HUD_script.limitBarVal -= 10f;
				
				}
				
				
				break;

			case 1:
				
				//TASK
				
				if (HUD_script.toWorkString == "Eat the cake." && GameObject.Find ("cake").GetComponent<Transform> ().position.x == 0f||
				    HUD_script.toWorkString == "Eat the poop." && GameObject.Find ("poop").GetComponent<Transform> ().position.x == 0f ||
				    HUD_script.toWorkString == "Eat the cupcake." && GameObject.Find ("cupcake").GetComponent<Transform> ().position.x == 0f) {
					
					GameController_script.Control.currentScore += 100;
					HUD_script.limitBarVal += 10f;
				} else {
					
					HUD_script.limitBarVal -= 10f;
					
				}

				break;

			case 2:
				
				//TASK
				
				if (HUD_script.toWorkString == "Eat the cake." && GameObject.Find ("cake").GetComponent<Transform> ().position.x == 3.65f||
				    HUD_script.toWorkString == "Eat the poop." && GameObject.Find ("poop").GetComponent<Transform> ().position.x == 3.65f ||
				    HUD_script.toWorkString == "Eat the cupcake." && GameObject.Find ("cupcake").GetComponent<Transform> ().position.x == 3.65f) {
					
					GameController_script.Control.currentScore += 100;
					HUD_script.limitBarVal += 10f;
				} else {
					
					HUD_script.limitBarVal -= 10f;
					
				}
				break;
				}//end switch
			}//end if cut
			// The bite animation and effect play even during the cut scene; only scoring is
			// skipped.
			teethAnim.SetBool ("eating", true);

			//FX

			Instantiate(eatFX_obj, new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y - 1.5f),Quaternion.Euler (90f, -180f, 0f));

		}//end if ingesting
	
	}//end update
	
	void setEat(){
		//eating animation can start
		canEat = true;
		// Drops any other pending unlock, so it can't cut short the lock of a later move.
		CancelInvoke ("setEat");
	}//end method

	//head positions
	void headPosition(){
		//switch based moving
		switch(headPos){
		//left
		case 0:
			// Eases the head toward the column's x each frame; the logical column in headPos
			// changes at once.
			gameObject.transform.position = Vector2.Lerp(gameObject.transform.position, new Vector2(-3.65f, gameObject.transform.position.y), 8 * Time.deltaTime);
			break;
			
			//middle
		case 1:
			gameObject.transform.position = Vector2.Lerp(gameObject.transform.position, new Vector2(0, gameObject.transform.position.y), 8 * Time.deltaTime);
			break;
			
			//right
		case 2:
			gameObject.transform.position = Vector2.Lerp(gameObject.transform.position, new Vector2(3.65f, gameObject.transform.position.y), 8 * Time.deltaTime);
			break;
		}//end switch		
	}//end method
}//end script
