using UnityEngine;

public class recordBlip_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		InvokeRepeating("blipping", 0.5f, 0.5f);
	}
	
	/// <summary>
	/// Toggles the sprite every half second to make the recording light blink.
	/// </summary>
	void blipping() {
		bool shown = gameObject.GetComponent<SpriteRenderer>().enabled;
		
		if (shown == false) {
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
		} else if (shown) {
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
