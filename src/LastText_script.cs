/*
 * Builds the end-of-run summary. It adds a time bonus to the current score, saves the score as the
 * new high score when it beats the old one, and writes the summary into this object's guiText. For
 * the first second clicks do nothing. After that a left click resets the run counters on
 * GameController_script.Control and loads the menu.
 */
using UnityEngine;

public class LastText_script : MonoBehaviour {

	/// <summary>
	/// Stays false until canClickNow runs one second after Start, so the click check in Update has
	/// no effect before then.
	/// </summary>
	private bool canClick;
	private int timeBonus;

	// Use this for initialization
	void Start () {
	
		// The seconds get 100 added rather than multiplied, so even 0:00 gives 100. Example: 3
		// minutes 25 seconds gives 3*200 + (25+100) = 725.
		timeBonus = GameController_script.Control.minutes_ * 200 + 
			(GameController_script.Control.seconds_ + 100);

		// Added before the high-score comparison below, so the bonus counts toward a new high
		// score.
		GameController_script.Control.currentScore += timeBonus;

		canClick = false;

		Invoke ("canClickNow", 1);


		// The test is strictly greater: a score equal to the stored high score is neither saved
		// nor marked as a new high score.
		if (GameController_script.Control.currentScore > GameController_script.Control.highScore) {
			
			GameController_script.Control.highScore = GameController_script.Control.currentScore;
			print("game saved!");
			// Save writes the current highScore field, so it must come after the assignment above.
			GameController_script.Control.Save();
			
			//set text
			
			//2 digits on min & seconds
			
			if (GameController_script.Control.minutes_ < 10) {
				// The four texts differ only in zero padding: minutes or seconds below 10 get a
				// leading 0, so 3:07 shows as 03:07, while 12:45 prints as is.
				if(GameController_script.Control.seconds_ < 10){
					
					guiText.text = "Game Over\n\n'Crowd Nine'\n\nTotal duration \n 0" + GameController_script.Control.minutes_.ToString () +
						":0" + GameController_script.Control.seconds_.ToString() +
						"\n\nTime Bonus \n" + timeBonus.ToString ()+
						"\n\nTotal Score\n" + GameController_script.Control.currentScore.ToString() +
						"\n (New Highscore!)" + "\n\n Thanks for playing!";
					
				}else{
					
					guiText.text = "Game Over\n\n'Crowd Nine'\n\nTotal duration \n 0" + GameController_script.Control.minutes_.ToString () +
						":" + GameController_script.Control.seconds_.ToString() +
						"\n\nTime Bonus \n" + timeBonus.ToString ()+
						"\n\nTotal Score\n" + GameController_script.Control.currentScore.ToString() +
						"\n (New Highscore!)" + "\n\n Thanks for playing!";
					
				}
			
			}else{
				if(GameController_script.Control.seconds_ < 10){
					
					guiText.text = "Game Over\n\n'Crowd Nine'\n\nTotal duration \n" + GameController_script.Control.minutes_.ToString () +
						":0" + GameController_script.Control.seconds_.ToString() +
						"\n\nTime Bonus \n" + timeBonus.ToString ()+
						"\n\nTotal Score\n" + GameController_script.Control.currentScore.ToString() +
						"\n (New Highscore!)" + "\n\n Thanks for playing!";
					
				}else{
					
					guiText.text = "Game Over\n\n'Crowd Nine'\n\nTotal duration \n" + GameController_script.Control.minutes_.ToString () +
						":" + GameController_script.Control.seconds_.ToString() +
						"\n\nTime Bonus \n" + timeBonus.ToString ()+
						"\n\nTotal Score\n" + GameController_script.Control.currentScore.ToString() +
						"\n (New Highscore!)" + "\n\n Thanks for playing!";
					
				}
			
			}
			
			
		} else {

			//2 digits on min & seconds
			if (GameController_script.Control.minutes_ < 10) {
			// Same padding rules as the high-score branch, without the new-highscore line.
			if(GameController_script.Control.seconds_ < 10){
				
				guiText.text = "Game Over\n\n'Crowd Nine'\n\nTotal duration \n 0" + GameController_script.Control.minutes_.ToString () +
					":0" + GameController_script.Control.seconds_.ToString() +
					"\n\nTime Bonus \n" + timeBonus.ToString ()+
					"\n\nTotal Score\n" + GameController_script.Control.currentScore.ToString() +
					"\n\n Thanks for playing!";
				
			}else{
				
				guiText.text = "Game Over\n\n'Crowd Nine'\n\nTotal duration \n 0" + GameController_script.Control.minutes_.ToString () +
					":" + GameController_script.Control.seconds_.ToString() +
					"\n\nTime Bonus \n" + timeBonus.ToString ()+
					"\n\nTotal Score\n" + GameController_script.Control.currentScore.ToString() +
					"\n\n Thanks for playing!";
				
			}
				
		}else{
			if(GameController_script.Control.seconds_ < 10){
				
				guiText.text = "Game Over\n\n'Crowd Nine'\n\nTotal duration \n" + GameController_script.Control.minutes_.ToString () +
					":0" + GameController_script.Control.seconds_.ToString() +
					"\n\nTime Bonus \n" + timeBonus.ToString ()+
					"\n\nTotal Score\n" + GameController_script.Control.currentScore.ToString() +
					"\n\n Thanks for playing!";
				
			}else{
				
				guiText.text = "Game Over\n\n'Crowd Nine'\n\nTotal duration \n" + GameController_script.Control.minutes_.ToString () +
					":" + GameController_script.Control.seconds_.ToString() +
					"\n\nTime Bonus \n" + timeBonus.ToString ()+
					"\n\nTotal Score\n" + GameController_script.Control.currentScore.ToString() +
					"\n\n Thanks for playing!";
				
			}
			
		}
		
		}
	
	
	}//end start
	
	// Update is called once per frame
	void Update () {
	
		// Sets the run counters back to the values their field initializers in
		// GameController_script give, so the next run starts from scene 1 with 4 batteries.
		// highScore is left as it is.
		if (Input.GetMouseButtonDown (0) && canClick) {
			//new game RESET

			GameController_script.Control.batteries = 4;
			GameController_script.Control.gameEnd = false;
			
			GameController_script.Control.currentScore = 0;
			
			GameController_script.Control.scene = 1;
			GameController_script.Control.sceneForRocket = 1;
			
			GameController_script.Control.minutes_ = 0;
			GameController_script.Control.seconds_ = 0;
			GameController_script.Control.positive = 0;

			GameController_script.Control.rocketLastPos = new Vector2(-6.12f, 0f);

			//load menu
			Application.LoadLevel ("menu");
		}

	}//end update
	
	/// <summary>
	/// CancelInvoke clears any pending call by this name. Nothing in this script sets canClick back
	/// to false.
	/// </summary>
	void canClickNow(){
		canClick = true;
		CancelInvoke ("canClickNow");
	}//end method
}//end script
