/*
 * Runs the task loop of an eating scene. On a timer it picks a dessert to eat, writes the
 * instruction into HUD_script.toWorkString, counts the task in Control.positive and starts a swap.
 * The swap lowers the three desserts, reshuffles their x positions and raises them again. Each
 * frame, while no swap runs and a task is shown, it drains HUD_script.limitBarVal, which the HUD
 * turns into a win or a loss. If positive has reached 4 when a task is due, it ends the scene
 * itself through Control's GotoBars.
 */
using UnityEngine;

public class eatingCTRL_script : MonoBehaviour {

	//Dessert Object Vars and swapping
	private GameObject poopOBJ;
	private GameObject cupcakeOBJ;
	private GameObject cakeOBJ;
	/// <summary>
	/// Holds the random pick 0 to 2 made in SwapDesserts. It is only read there.
	/// </summary>
	private int DessertsSwap;
	/// <summary>
	/// Static so that eatingHead_Script can block eating while the desserts move. It is true from a
	/// new task until the second swap step finishes.
	/// </summary>
	public static bool DessertsSwapping;
	/// <summary>
	/// 0 while lowering, 1 while raising. DessertsSwappingChange moves it on.
	/// </summary>
	private int DessertsSwapState;

	//SFX
	private AudioSource source_snd;
	public AudioClip nexttask_snd;
	//Tasks
	public static int eatingTask;


	/* SCRIPT METHODS*/
	void Start () {
		source_snd = GetComponent<AudioSource>();

		// Static, so it is reset on each scene start rather than kept from the previous scene.
		eatingTask = 0;
		//for harder difficulty
		if (GameController_script.Control.scene > 8) {
			// From scene 9 on, tasks come every 4.5 s instead of every 6 s. The first task comes
			// after 1 s either way.
			InvokeRepeating ("GiveTask", 1, 4.5f);
				} else {
			InvokeRepeating("GiveTask", 1, 6);
		
		}
			// Invoke timers and Time.deltaTime both run on scaled time, so the timers above only
			// tick when the scale is not 0.
			Time.timeScale = 1;

		//init. options
		DessertsSwapState = 0;
		DessertsSwapping = false;

		//desserts
		poopOBJ = GameObject.Find ("poop");
		cupcakeOBJ = GameObject.Find ("cupcake");
		cakeOBJ = GameObject.Find ("cake");
		
	}//end start
	
	// Update is called once per frame
	void Update () {
		//lower bar
		if (!DessertsSwapping) {
			// The bar drains only while a task instruction shows, so not before the first task or
			// after the scene ends. It also pauses during swaps. The drain is per frame: at 60
			// fps, 0.5 empties the full 135 in 4.5 s and 0.75 empties it in 3 s.
			if (HUD_script.toWorkString != "Wait for my instructions." && HUD_script.toWorkString != "Scene finished.") {
				//for harder difficulty
				if(GameController_script.Control.scene > 8){
					HUD_script.limitBarVal -= 0.75f;
				}else{
				HUD_script.limitBarVal-=0.5f;
				}
			}
		}

		//swap the desserts
		if (DessertsSwapping) {
			// Invoke is queued again on every frame of a step. DessertsSwappingChange cancels all
			// pending copies when the first one fires, so each step lasts about one second.
			switch (DessertsSwapState) {
			case 0:
				//lower
				LowerDesserts ();
				Invoke ("DessertsSwappingChange", 1);
				break;
				
			case 1:
				//raise 
				RaiseDesserts ();
				Invoke ("DessertsSwappingChange", 1);
				break;
			}
		}
		
	}//end update
	
	/// <summary>
	/// From step 0 it reshuffles while the desserts are low, then raising begins. From step 1 it
	/// ends the swap and resets the state for the next task.
	/// </summary>
	void DessertsSwappingChange(){
		
		switch (DessertsSwapState) {
		case 0:
			//setup
			DessertsSwapState = 1;
			SwapDesserts ();
			CancelInvoke("DessertsSwappingChange");
			break;

		case 1:
			//end dessert swapping
			DessertsSwapping = false;
			DessertsSwapState = 0;
			CancelInvoke("DessertsSwappingChange");
			break;
		}//end switch
	}//end method
	
	void LowerDesserts(){
		// Lerp with 4*deltaTime covers a fraction of the remaining distance to y = -8 each frame,
		// so the motion slows near the target.
		poopOBJ.transform.position = Vector2.Lerp (poopOBJ.transform.position, new Vector2(poopOBJ.transform.position.x, -8), 4 * Time.deltaTime);
		cupcakeOBJ.transform.position = Vector2.Lerp (cupcakeOBJ.transform.position, new Vector2(cupcakeOBJ.transform.position.x, -8), 4 * Time.deltaTime);
		cakeOBJ.transform.position = Vector2.Lerp (cakeOBJ.transform.position, new Vector2(cakeOBJ.transform.position.x, -8), 4 * Time.deltaTime);
	}//end method
	
	void RaiseDesserts(){
		// Raising uses a larger factor than lowering (6 against 4), so the desserts come back
		// faster than they sink.
		poopOBJ.transform.position = Vector2.Lerp (poopOBJ.transform.position, new Vector2(poopOBJ.transform.position.x, -1), 6 * Time.deltaTime);
		cupcakeOBJ.transform.position = Vector2.Lerp (cupcakeOBJ.transform.position, new Vector2(cupcakeOBJ.transform.position.x, -1), 6 * Time.deltaTime);
		cakeOBJ.transform.position = Vector2.Lerp (cakeOBJ.transform.position, new Vector2(cakeOBJ.transform.position.x, -1), 6 * Time.deltaTime);
	}//end method
	
	//method that swaps the desserts postions randomly
	void SwapDesserts(){
	
				//swapping switch
				DessertsSwap = Random.Range (0, 3);
				// These x values match the head positions in eatingHead_Script, which compares
				// them by exact float equality. Any change must be made in both places.
				switch (DessertsSwap) {
				//pots left, cupcake middle, cake right
				case 0:
						// Every y is read from poop, so all three desserts end up at its height.
						poopOBJ.transform.position = new Vector2 (-3.65f, poopOBJ.transform.position.y);
						cupcakeOBJ.transform.position = new Vector2 (0, poopOBJ.transform.position.y);
						cakeOBJ.transform.position = new Vector2 (3.65f, poopOBJ.transform.position.y);
						break;
		
					//pots middle, cupcake right,cake left
				case 1:
						cakeOBJ.transform.position = new Vector2 (-3.65f, poopOBJ.transform.position.y);
						poopOBJ.transform.position = new Vector2 (0f, poopOBJ.transform.position.y);
						cupcakeOBJ.transform.position = new Vector2 (3.65f, poopOBJ.transform.position.y);
						break;
				
					//pots right, cupcake left, cake middle
				case 2:
						cupcakeOBJ.transform.position = new Vector2 (-3.65f, poopOBJ.transform.position.y);
						cakeOBJ.transform.position = new Vector2 (0, poopOBJ.transform.position.y);
						poopOBJ.transform.position = new Vector2 (3.65f, poopOBJ.transform.position.y);
						break;
					
					//default
					default:
						poopOBJ.transform.position = new Vector2(-3.65f, poopOBJ.transform.position.y);
						cupcakeOBJ.transform.position = new Vector2(0f, poopOBJ.transform.position.y);
						cakeOBJ.transform.position = new Vector2(3.65f, poopOBJ.transform.position.y);
						break;
				}//end switch
	}//end method
	
	
	//when next task is asked, pick one of the dessert tasks
	void GiveTask(){
	
		// During a cut scene no task is given, and the instruction just stays at the finished
		// text.
		if (!GameController_script.Control.cutScene) {
			
			// Random.Range(0, 4) gives 0 to 3, and cases 0 and 2 both ask for the cake. The cake
			// therefore comes up with chance 1/2, the poop 1/4 and the cupcake 1/4.
			eatingTask = Random.Range(0, 4);
			
			switch(eatingTask){
				
			
			//eattheCake
			case 0:
				// positive counts the tasks given in this scene, and HUD_script resets it to 0 in
				// its Start. While it is below 4, a new task also starts a swap.
				if(GameController_script.Control.positive < 4){
					HUD_script.toWorkString = "Eat the cake.";
					DessertsSwapping = true;
					
					//give pos
					GameController_script.Control.positive++;
					
					//sfx
					source_snd.PlayOneShot(nexttask_snd);
					
				}else{
					
					// Ends the scene by setting cutScene and scheduling GotoBars, which loads
					// bars_tone after one second. This path changes neither score nor batteries.
					GameController_script.Control.cutScene = true;
					
					//invoke gotobars
					GameController_script.Control.Invoke("GotoBars", 1);
					
					HUD_script.toWorkString = "Scene finished.";
					
				}
				
				break;
				
			
			
			
			//FEED THE POT
			
			case 1:
				if(GameController_script.Control.positive < 4){
					HUD_script.toWorkString = "Eat the poop.";
					DessertsSwapping = true;
					
					//give pos
					GameController_script.Control.positive++;
					
					//sfx
					source_snd.PlayOneShot(nexttask_snd);
					
				}else{
					
					GameController_script.Control.cutScene = true;
					
					//invoke gotobars
					GameController_script.Control.Invoke("GotoBars", 1);
					
					HUD_script.toWorkString = "Scene finished.";
					
				}
				
				break;
				
				
			//FEED THE CAKE
			
			case 2:
				if(GameController_script.Control.positive < 4){
					HUD_script.toWorkString = "Eat the cake.";
					DessertsSwapping = true;
					
					//give pos
					GameController_script.Control.positive++;
					
					source_snd.PlayOneShot(nexttask_snd);
					//sfx
					
				}else{
					
					GameController_script.Control.cutScene = true;
					
					//invoke gotobars
					GameController_script.Control.Invoke("GotoBars", 1);
					
					HUD_script.toWorkString = "Scene finished.";
					
				}
				
				break;
				
			
			
				default:
				
				if(GameController_script.Control.positive < 4){
					// Reached when eatingTask is 3.
					HUD_script.toWorkString = "Eat the cupcake.";
					DessertsSwapping = true;
					
					//give pos
					GameController_script.Control.positive++;
					
					source_snd.PlayOneShot(nexttask_snd);
				//sfx
					
				}else{
					
					GameController_script.Control.cutScene = true;
					
					//invoke gotobars
					GameController_script.Control.Invoke("GotoBars", 1);
					
					HUD_script.toWorkString = "Scene finished.";
					
				}
				
				break;
			
			}//end switch
			
		}else{
		
			HUD_script.toWorkString = "Scene finished.";
		}
		
	}//end method
	
	
}//end script
