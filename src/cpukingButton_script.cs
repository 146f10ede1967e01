/*
 * Shows which key, A, S or D, currently triggers one puke option. buttonName picks which of the
 * puking controller's three static slots to read, and each frame the slot value 0, 1 or 2 selects
 * the matching sprite.
 */
using UnityEngine;

public class cpukingButton_script : MonoBehaviour {
	public Sprite a_button;
	public Sprite s_button;
	public Sprite d_button;
	public string buttonName;
	


	//----------------------------------------------------------//
	void Start () {
		
	}
	
	//----------------------------------------------------------//
	void Update () {

	// Names other than cookie, screw or yourself match no case, and slot values outside 0 to 2
	// leave the sprite as it was.
	switch (buttonName) {
		case "cookie":
			switch (PukingCRTL_script.cookieButton)
			{
							case 0:
								gameObject.GetComponent<SpriteRenderer>().sprite = a_button;
								break;
							case 1:
								gameObject.GetComponent<SpriteRenderer>().sprite = s_button;
								break;
							case 2:
								gameObject.GetComponent<SpriteRenderer>().sprite = d_button;
								break;
			}
			break;
		case "screw":
			switch (PukingCRTL_script.screwButton)
				{
							case 0:
								gameObject.GetComponent<SpriteRenderer>().sprite = a_button;
								break;
							case 1:
								gameObject.GetComponent<SpriteRenderer>().sprite = s_button;
								break;
							case 2:
								gameObject.GetComponent<SpriteRenderer>().sprite = d_button;
								break;
			}
			break;
		case "yourself":
			switch (PukingCRTL_script.yourselfButton)
				{
							case 0:
								gameObject.GetComponent<SpriteRenderer>().sprite = a_button;
								break;
							case 1:
								gameObject.GetComponent<SpriteRenderer>().sprite = s_button;
								break;
							case 2:
								gameObject.GetComponent<SpriteRenderer>().sprite = d_button;
								break;
			}
				break;
	}
	}

}
