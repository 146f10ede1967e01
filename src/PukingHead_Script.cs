/*
 * Holds the head near y = 1.75 and, 1.8 seconds after start, swaps to the puking sprite and sets
 * canVommit so input starts counting.
 */
using UnityEngine;

public class PukingHead_Script : MonoBehaviour {
	public Sprite SprPuke;

	// Use this for initialization
	void Start () {
		Invoke ("pukeNow", 1.8f);
	}

	void Update () {
		// Keeps still
		gameObject.transform.position = Vector2.Lerp(transform.position, new Vector2(transform.position.x, 1.75f), 4 * Time.deltaTime);
	}

	void pukeNow () {
		PukingCRTL_script.canVommit = true;
		gameObject.GetComponent<SpriteRenderer>().sprite = SprPuke;
	}
}
