/*
 * Pulses this object's scale: dir flips every second, and each frame the scale eases toward 1.6 or
 * 1.1, closing about deltaTime of the remaining gap per frame.
 */
using UnityEngine;

public class p_director_script : MonoBehaviour {
	private int dir;
	private float onScale;
	private float offScale;

	// Use this for initialization
	void Start () {
		dir = Random.Range (0, 2);
		InvokeRepeating ("changeRotate", 1, 1);
		offScale = 1.6f;
		onScale = 1.1f;
	}
	
	// Update is called once per frame
	void Update () {
		switch (dir) {
			case 0:
				transform.localScale = Vector2.Lerp (transform.localScale, new Vector2 (offScale, offScale), 1 * Time.deltaTime);
				break;
			case 1:
				transform.localScale = Vector2.Lerp (transform.localScale, new Vector2 (onScale, onScale), 1 * Time.deltaTime);
				break;
		}
	}

	void changeRotate(){
		if (dir == 1) {
			dir = 0;
		} else {
			dir = 1;
		}
	}
}
