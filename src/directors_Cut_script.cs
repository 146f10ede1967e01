/*
 * Pulses the object's scale: every 0.15 seconds dir flips, and each frame the scale eases toward 2
 * when dir is 0 or toward 1 when dir is 1, so it never quite settles.
 */
using UnityEngine;

public class directors_Cut_script : MonoBehaviour {
	
	private int dir;
	private float onScale;
	private float offScale;

	// Use this for initialization
	void Start () {
		dir = Random.Range(0,2);
		InvokeRepeating("changeRotate", 0.15f, 0.15f);
		offScale = 2.0f;
		onScale = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		switch (dir) {
		case 0:
		transform.localScale = Vector2.Lerp(transform.localScale,new Vector2(offScale,offScale), (6 * Time.deltaTime));
		break;
		case 1:
		transform.localScale = Vector2.Lerp(transform.localScale,new Vector2(onScale,onScale), (6 * Time.deltaTime));
		break;
		}

	}
	
	void changeRotate() {
		if (dir == 1) {
			dir = 0;
		} else {
			dir = 1;
		}
	}
}
