using UnityEngine;

/// <summary>
/// Attached to the teeth; its StopEating is meant to be called at the end of the bite animation.
/// </summary>
public class eatingteeth_script : MonoBehaviour {

	//anim related vars
	private Animator teethAnim;
	
	/* SCRIPT METHODS*/
	// Use this for initialization
	void Start () {
		//find animator
		teethAnim = gameObject.GetComponent<Animator> ();
		
	}//end start
	

	// Update is called once per frame
	void Update () {
	

		}//end update
	
	
	//called at the end of animation to end it
	void StopEating(){
		
		// Clearing the flag unlocks movement and the next bite in eatingHead_Script.
		if (teethAnim.GetBool ("eating")) {
			teethAnim.SetBool ("eating", false);
		}
	}//end method
	
}//end script
