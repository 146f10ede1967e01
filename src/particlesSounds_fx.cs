/*
 * Plays one of three explosion clips once when the effect object starts.
 */
using UnityEngine;

public class particlesSounds_fx : MonoBehaviour {
	
	private AudioSource playSND;
	
	public AudioClip explode1;
	public AudioClip explode2;
	public AudioClip explode3;

	// Use this for initialization
	void Start () {
		playSND = GetComponent<AudioSource>();
		
		// Integer range 0 to 3, so 2 and 3 both choose explode3.
		int randomSND = Random.Range(0,4);
		switch (randomSND) {
		case 0:
		playSND.PlayOneShot(explode1);
		break;
		case 1:
		playSND.PlayOneShot(explode2);
		break;	
		default:
		playSND.PlayOneShot(explode3);
		break;	
		}				
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
