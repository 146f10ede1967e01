using UnityEngine;

/// <summary>
/// In-round HUD: score, task text, timer, battery and the patience bar, plus the round end rules.
/// </summary>
public class HUD_script : MonoBehaviour {

	//hud related
	public GUIText TimeText;
	public GameObject BatteryOBJ;
	public GameObject directorsCutOBJ;
	public Sprite directorCutSPR;
	public Sprite directorGoodSPR;
	public Sprite battery_4bars_spr;
	public Sprite battery_3bars_spr;
	public Sprite battery_2bars_spr;
	public Sprite battery_1bars_spr;
	public Sprite battery_lowbar_spr;

	//score related
	public GUIText ScoreTXT;
	
	//tasks related
	public GameObject limitBar;
	/// <summary>
	/// Static so eatingCTRL_script and eatingHead_Script can move the bar; 135 is both the start
	/// and the cap.
	/// </summary>
	public static float limitBarVal;
	public GUIText toWorkText;
	public static string toWorkString;
	private AudioSource directorSound;
	public AudioClip directorCutSND;
	public AudioClip directorGoodSND;

	// Use this for initialization
	void Start () {
	//SFX
		directorSound = GetComponent<AudioSource>();

		//score
		ScoreTXT.text = GameController_script.Control.currentScore.ToString ();
		
		//task bar
		limitBarVal = 135;
		
		GameController_script.Control.positive = 0;
		
		//the director
		GameController_script.Control.CancelInvoke ("GotoBars");
		GameController_script.Control.cutScene = false;
		
		//for the last scene
		if (Application.loadedLevelName == "lastScene") {
			toWorkString = "Let's give it all we have!";
		} else {
			toWorkString = "Wait for my instructions.";
		}//end else
		
		//rest always same
		toWorkText.text = toWorkString;
		
		//limit bar indicator
		limitBar = GameObject.Find ("delayBar_tex");
		
		//director
		directorsCutOBJ = GameObject.Find ("director_shout");

		// On the final scene with no charge left the battery icon blinks, toggling every 0.15 s.
		if(GameController_script.Control.batteries < 1){
			InvokeRepeating("LowBatt", 0.15f, 0.15f);
		}
		
		//time
		InvokeRepeating ("TimeON", 1, 1);


	}//end start
	
	// Update is called once per frame
	void Update () {
	
		//score
		ScoreTXT.text = GameController_script.Control.currentScore.ToString ();
		
		//tasks
		toWorkText.text = toWorkString;
		
		//task bar
		if (limitBarVal > 135) {
			
			limitBarVal = 135;
			
		}//end HUD cheats
		
		//will eating
		if (!GameController_script.Control.cutScene) {
			// Bar run out: ends the round, costs one battery and shows the cut sprite. The
			// finished check keeps this from firing twice.
			if (limitBarVal < 1 && toWorkString != "Scene finished.") {
				limitBarVal = 0;
				toWorkString = "Scene finished.";
				
				//the director
				GameController_script.Control.cutScene = true;
				
				//invoke gotobars
				GameController_script.Control.Invoke("GotoBars", 1);
				
				//-battery cus not positive enuf
				GameController_script.Control.batteries--;
				
				//FX
				directorsCutOBJ.GetComponent<SpriteRenderer>().sprite = directorCutSPR;
				
				//SFX
				directorSound.PlayOneShot(directorCutSND);
				
			} else if(limitBarVal > 0 && GameController_script.Control.positive > 3 && toWorkString != "Scene finished."){
				
				toWorkString = "Scene finished.";
				
				//the director
				GameController_script.Control.cutScene = true;

				//score boost
				GameController_script.Control.currentScore+= 2000;
				
				//invoke gotobars
				GameController_script.Control.Invoke("GotoBars", 1);
				
				//FX
				directorsCutOBJ.GetComponent<SpriteRenderer>().sprite = directorGoodSPR;
				
				//SFX
				directorSound.PlayOneShot(directorGoodSND);
				
			}
			
		}//endif
		
		CheckBatteries ();
		
		
		//BAR ANIM
		limitBar.transform.localScale = new Vector2(limitBar.transform.localScale.x, limitBarVal);
		
		//director
		if (GameController_script.Control.cutScene) {
			
			//fx
			directorsCutOBJ.transform.position = Vector2.Lerp(directorsCutOBJ.transform.position, 
			                                                   new Vector2(directorsCutOBJ.transform.position.x, 0),
			                                                   6 * Time.deltaTime);
		}//end cutScene
		
		//2 digits on min and seconds
		if (GameController_script.Control.minutes_ < 10) {
			//minutes
		
			if(GameController_script.Control.seconds_ < 10){
			//seconds	
				TimeText.text = "0" + GameController_script.Control.minutes_ + ":0" + GameController_script.Control.seconds_;
				
			}else if(GameController_script.Control.seconds_ > 9){
				TimeText.text = "0" + GameController_script.Control.minutes_ + ":" + GameController_script.Control.seconds_;
				
			}
		
		//minutes
		}else if(GameController_script.Control.minutes_ > 9){
		
			if(GameController_script.Control.seconds_ < 10){
			//seconds	
				TimeText.text = GameController_script.Control.minutes_ + ":0" + GameController_script.Control.seconds_;
			
			}else if(GameController_script.Control.seconds_ > 9){
				TimeText.text = GameController_script.Control.minutes_ + ":" + GameController_script.Control.seconds_;
			
			}
		
		
		}
		
		
	}//end update
	
	
	//method that keeps the time
	void TimeON(){
		
		// Counts seconds 0 to 59 then rolls into minutes; the time lives on the controller so it
		// runs on across rounds.
		if (GameController_script.Control.seconds_ < 59) {
			
			GameController_script.Control.seconds_++;
			
			
		} else {
			
			GameController_script.Control.seconds_ = 0;
			GameController_script.Control.minutes_++;
			
		}
		
	}//end method
	
	
	
	void CheckBatteries(){
		
		
		// Batteries below 1 fall through to the low sprite.
		switch (GameController_script.Control.batteries) {
			
		case 4:
			
			BatteryOBJ.GetComponent<SpriteRenderer>().sprite = battery_4bars_spr;
			
			break;
			
		case 3:
			
			BatteryOBJ.GetComponent<SpriteRenderer>().sprite = battery_3bars_spr;
			
			
			break;
			
		case 2:
			
			BatteryOBJ.GetComponent<SpriteRenderer>().sprite = battery_2bars_spr;
			
			
			break;
			
		case 1:
			
			BatteryOBJ.GetComponent<SpriteRenderer>().sprite = battery_1bars_spr;
			
			
			break;
			
			
		default:
			
			BatteryOBJ.GetComponent<SpriteRenderer>().sprite = battery_lowbar_spr;
			
			break;
			
			
			
		}//end if switch
		
	}//end CheckBatteries method
	
	void LowBatt(){
		
		bool state = BatteryOBJ.GetComponent<SpriteRenderer>().enabled;
		
		//if it ain't enabled
		if(!state){
			BatteryOBJ.GetComponent<SpriteRenderer>().enabled = true;
		}else if(state){
			BatteryOBJ.GetComponent<SpriteRenderer>().enabled = false;
		}
		
	}//end LowBatt method
	
}//end script
