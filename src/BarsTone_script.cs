/*
 * Moves play on to the next scene half a second after this scene starts, reading and updating the
 * counters on the persistent GameController_script.Control. A finished game comes first, then an
 * empty battery count, then the scene counters, which alternate the fixed scene1_4_7 with two
 * random picks.
 */
using UnityEngine;

public class BarsTone_script : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Invoke ("GoToScene", 0.5f);
	
	}
	
	void GoToScene(){
		
		if (GameController_script.Control.gameEnd) {
			
			Application.LoadLevel("gameOver");
			print ("Game ends!");
			
		} else {

			if (GameController_script.Control.batteries < 1){
				Application.LoadLevel("lastScene");
				
			} else {
				
				if(GameController_script.Control.scene < 2){
					Application.LoadLevel("scene1_4_7");
					// Resetting to 1 starts a new cycle: two random scenes raise it to 3, which
					// sends play back here on the next call.
					GameController_script.Control.sceneForRocket = 1;
					GameController_script.Control.scene++;
					
				} else {

					if(GameController_script.Control.sceneForRocket == 3){
						Application.LoadLevel("scene1_4_7");
						GameController_script.Control.sceneForRocket = 1;
						GameController_script.Control.scene++;
					}else
					{
						
						
						
					// With int bounds Random.Range leaves out the upper bound, so rndScene is 0, 1
					// or 2 and every case below can be reached. Example: sceneForRocket goes from
					// 1 to 2 to 3 over two picks.
					int rndScene = Random.Range(0, 3);
					
					switch(rndScene){
						
					case 0:
						
						Application.LoadLevel("scene2");
						GameController_script.Control.scene++;
						GameController_script.Control.sceneForRocket++;
						break;
						
					case 1:
						
						Application.LoadLevel("scene3");
						GameController_script.Control.scene++;
						GameController_script.Control.sceneForRocket++;
						break;
						
					case 2:
						
						Application.LoadLevel("scene5");
						GameController_script.Control.scene++;
						GameController_script.Control.sceneForRocket++;
						break;
						
						}
						
					}
					
				}//end else
			}

		}
}//end method
	
	// Update is called once per frame
	void Update () {
	
	}
}//end of script
