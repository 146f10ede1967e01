/*
 * Draws this particle system at sorting order 100 on the Default layer and, when canDestroy is
 * set, destroys the object after parDelay seconds.
 */
using UnityEngine;

public class ParticleDelay_script : MonoBehaviour {
	ParticleSystem par;
	public float parDelay;
	public bool canDestroy;

	// Use this for initialization
	void Start () {
		par = gameObject.GetComponent<ParticleSystem> ();
		par.renderer.sortingLayerName = "Default";
		par.renderer.sortingOrder = 100;
		if (canDestroy) {
			Invoke("DestroyObject", parDelay);
		}
	}

	void DestroyObject(){
		Destroy (gameObject);
	}
}
