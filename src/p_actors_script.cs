using UnityEngine;

/// <summary>
/// Makes this object pulse and spin: dir flips every second, and each frame the scale eases toward
/// a random large or small size while the object turns by a fixed random angle of up to 10 degrees
/// either way.
/// </summary>
public class p_actors_script : MonoBehaviour {
	private int dir;
	private float onScale;
	private float offScale;
	private float rotateSpeed;

	// Use this for initialization
	void Start () {
		dir = Random.Range (0, 2);
		InvokeRepeating ("changeRotate", 1, 1);
		offScale = Random.Range (0.85f, 1.0f);
		onScale = Random.Range (0.35f, 0.50f);
		rotateSpeed = Random.Range (-10f, 10f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (new Vector3 (0, 0, rotateSpeed));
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
