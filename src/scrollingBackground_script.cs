using UnityEngine;

public class scrollingBackground_script : MonoBehaviour {
	
	public float moveSpeed;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		Vector2 pos = transform.position;
		// Once past -16 the strip jumps back to 4.6, which loops the background.
		if (pos.x > -16) { 
		pos.x -= moveSpeed; 
		} else {
		pos.x = 4.6f;
		}
		transform.position = pos;
	}
}
