/*
 * Runs the puking scene: a repeating timer posts one of three tasks to the HUD and reshuffles
 * which of the keys A, S and D stands for each option, while Update turns held keys into changes
 * to the HUD limit bar and score and starts the matching particle effect. Input only counts after
 * the puking head sets canVommit and while no cutscene runs. Key slots are shared through static
 * fields that the button display script reads every frame.
 */
using UnityEngine;

public class PukingCRTL_script : MonoBehaviour {

		public GameObject puke_cookies_fxOBJ;
		public GameObject puke_screw_fxOBJ;
		public GameObject puke_yourself_fxOBJ;
		public ParticleSystem puke_cookies_fxOBJ_par;
		public ParticleSystem puke_screw_fxOBJ_par;
		public ParticleSystem puke_yourself_fxOBJ_par;

		/// <summary>
		/// Key slots: 0 means A, 1 means S and 2 means D; Start and SwapButtons only ever assign a
		/// permutation of 0, 1 and 2 to these three fields.
		/// </summary>
		public static int cookieButton;
		public static int screwButton;
		public static int yourselfButton;
		public static bool canVommit;
		public static int vommitTask;

		// Sound effects
		AudioSource source_snd; //source sounds
		public AudioClip nexttask_snd; // Next task sound

		int buttonSwapInt;

		void Start () {
			source_snd = GetComponent<AudioSource> ();

			canVommit = false;
			// Later scenes issue tasks every 4 seconds instead of 7; the first task comes at 1.8
			// seconds, the same delay after which the puking head enables input.
			if (GameController_script.Control.scene > 10) {
				InvokeRepeating ("GiveTask", 1.8f, 4);
			} else {
				InvokeRepeating ("GiveTask", 1.8f, 7);
			}
			cookieButton = 0;
			screwButton = 1;
			yourselfButton = 2;
			puke_cookies_fxOBJ = GameObject.Find ("Puke_cookies_Particle");
			puke_screw_fxOBJ = GameObject.Find ("Puke_screw_Particle");
			puke_yourself_fxOBJ = GameObject.Find ("Puke_yourself_Particle");
			puke_cookies_fxOBJ_par = puke_cookies_fxOBJ.GetComponent<ParticleSystem>();
			puke_screw_fxOBJ_par = puke_screw_fxOBJ.GetComponent<ParticleSystem>();
			puke_yourself_fxOBJ_par = puke_yourself_fxOBJ.GetComponent<ParticleSystem>();
			
			// Emitters start silent and only emit while a mapped key is held.
			puke_cookies_fxOBJ_par.emissionRate = 0;
			puke_screw_fxOBJ_par.emissionRate = 0;
			puke_yourself_fxOBJ_par.emissionRate = 0;
		}

	//----------------------------------------------------------//
		void Update () {
			// Decrease by time.
			if (canVommit && !GameController_script.Control.cutScene) {
				if (GameController_script.Control.scene > 10) {
					HUD_script.limitBarVal = HUD_script.limitBarVal - 0.8f;
				} else {
					HUD_script.limitBarVal = HUD_script.limitBarVal - 0.5f;
				}
			}
			
			// Increase by puking.
			if (!GameController_script.Control.cutScene) {
				if (canVommit) {
					// Cookies
					if (Input.GetKey (KeyCode.A)) {
						if (cookieButton == 0) {
							// A held correct key adds 2 per frame and 5 score, a net gain of 1.5
							// per frame in early scenes after the drain; a wrong key takes 1.5, or
							// 3 after scene 20, on top of the drain. Example: after a swap to case
							// 1 the screws sit on A, so holding A under the screws task adds 2.
							if (HUD_script.toWorkString == "Puke the cookies.") {
								HUD_script.limitBarVal = HUD_script.limitBarVal + 2;
								GameController_script.Control.currentScore += 5;
							} else {
								if (GameController_script.Control.scene > 20) {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 3;
								} else {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 1.5f;
								}
							}
							puke_cookies_fxOBJ_par.emissionRate = 35;
						} else if (screwButton == 0) {
							if (HUD_script.toWorkString == "Puke the screws.") {
								HUD_script.limitBarVal = HUD_script.limitBarVal + 2;
								GameController_script.Control.currentScore += 5;
							} else {
								if (GameController_script.Control.scene > 20) {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 3;
								} else {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 1.5f;
								}
							}
							puke_screw_fxOBJ_par.emissionRate = 35;
						} else if (yourselfButton == 0) {
							if (HUD_script.toWorkString == "Puke yourself.") {
								HUD_script.limitBarVal = HUD_script.limitBarVal + 2;
								GameController_script.Control.currentScore += 5;
							} else {
								if (GameController_script.Control.scene > 20) {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 3;
								} else {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 1.5f;
								}
							}
							puke_yourself_fxOBJ_par.emissionRate = 35;	
						}
					} else if (Input.GetKey (KeyCode.S)) {
						if (cookieButton == 1) {
							if (HUD_script.toWorkString == "Puke the cookies.") {
								HUD_script.limitBarVal = HUD_script.limitBarVal + 2;
								GameController_script.Control.currentScore += 5;
							} else {
								if (GameController_script.Control.scene > 20) {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 3;
								} else {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 1.5f;
								}
							}
							puke_cookies_fxOBJ_par.emissionRate = 35;
						} else if (screwButton == 1) {
							if (HUD_script.toWorkString == "Puke the screws.") {
								HUD_script.limitBarVal = HUD_script.limitBarVal + 2;
								GameController_script.Control.currentScore += 5;
							} else {
								if (GameController_script.Control.scene > 20) {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 3;
								} else {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 1.5f;
								}
							}
							puke_screw_fxOBJ_par.emissionRate = 35;
						} else if (yourselfButton == 1) {
							if (HUD_script.toWorkString == "Puke yourself.") {
								HUD_script.limitBarVal = HUD_script.limitBarVal + 2;
								GameController_script.Control.currentScore += 5;
							} else {
								if (GameController_script.Control.scene > 20) {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 3;
								} else {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 1.5f;
								}
							}
							puke_yourself_fxOBJ_par.emissionRate = 35;	
						}
					} else if (Input.GetKey (KeyCode.D)) {
						if (cookieButton == 2) {
							if (HUD_script.toWorkString == "Puke the cookies.") {
								HUD_script.limitBarVal = HUD_script.limitBarVal + 2;
								GameController_script.Control.currentScore += 5;
							} else {
								if (GameController_script.Control.scene > 20) {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 3;
								} else {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 1.5f;
								}
							}
							puke_cookies_fxOBJ_par.emissionRate = 35;
						} else if (screwButton == 2) {
							if (HUD_script.toWorkString == "Puke the screws.") {
								HUD_script.limitBarVal = HUD_script.limitBarVal + 2;
								GameController_script.Control.currentScore += 5;
							} else {
								if (GameController_script.Control.scene > 20) {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 3;
								} else {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 1.5f;
								}
							}
							puke_screw_fxOBJ_par.emissionRate = 35;
						} else if (yourselfButton == 2) {
							if (HUD_script.toWorkString == "Puke yourself.") {
								HUD_script.limitBarVal = HUD_script.limitBarVal + 2;
								GameController_script.Control.currentScore += 5;
							} else {
								if (GameController_script.Control.scene > 20) {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 3;
								} else {
									HUD_script.limitBarVal = HUD_script.limitBarVal - 1.5f;
								}
							}
							puke_yourself_fxOBJ_par.emissionRate = 35;	
						}
					}
				}
			}
			// Releasing any of the three keys silences all emitters, even when input is not being
			// counted.
			if (Input.GetKeyUp (KeyCode.S)) {
				stopEmmitters ();
			}
			if (Input.GetKeyUp (KeyCode.A)) {
				stopEmmitters ();
			}
			if (Input.GetKeyUp (KeyCode.D)) {
				stopEmmitters ();
			}
		}

		/// <summary>
		/// Zeroes all three emission rates; called on key release and before every key reshuffle.
		/// </summary>
		void stopEmmitters () {
			puke_cookies_fxOBJ_par.emissionRate = 0;
			puke_screw_fxOBJ_par.emissionRate = 0;
			puke_yourself_fxOBJ_par.emissionRate = 0;
		}

		/// <summary>
		/// Picks one of three fixed rotations of the key slots, stopping the emitters first so the
		/// effect tied to the old mapping ends with it.
		/// </summary>
		void SwapButtons() {
			buttonSwapInt = Random.Range(0, 3);
			stopEmmitters();
			switch (buttonSwapInt) {
				case 0:
					cookieButton = 0;
					screwButton = 1;
					yourselfButton = 2;
					break;
				case 1:
					// Case 1 maps screws to A, yourself to S and cookies to D.
					cookieButton = 2;
					screwButton = 0;
					yourselfButton = 1;
					break;
				case 2:
					// Case 2 maps yourself to A, cookies to S and screws to D.
					cookieButton = 1;
					screwButton = 2;
					yourselfButton = 0;
					break;
				default:
					cookieButton = 0;
					screwButton = 1;
					yourselfButton = 2;
					break;
			}
		}

		/// <summary>
		/// Each call either posts a new task, reshuffles keys, counts it in positive and plays the
		/// cue, or, once positive has reached 4, sets cutScene and has the game controller run
		/// GotoBars after 1 second. While a cutscene runs, calls only keep the HUD text at Scene
		/// finished.
		/// </summary>
		void GiveTask(){
			if (!GameController_script.Control.cutScene) {
				// Random.Range with ints excludes the top value and gives 0 to 3; 3 falls to
				// default, which repeats the screws task, so screws come up twice as often as each
				// other task.
				vommitTask = Random.Range (0, 4);
				switch (vommitTask) {
					case 0:
						if (GameController_script.Control.positive < 4) {
							HUD_script.toWorkString = "Puke the screws.";
							SwapButtons ();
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
							HUD_script.toWorkString = "Puke the cookies.";
							SwapButtons ();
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
							HUD_script.toWorkString = "Puke yourself.";
							SwapButtons ();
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
							HUD_script.toWorkString = "Puke the screws.";
							SwapButtons ();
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
