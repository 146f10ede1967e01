using UnityEngine;

public class skipButton_script : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// A click skips straight to the instructions screen.
	/// </summary>
	void OnMouseDown () {
		Application.LoadLevel ("instructions");
	}
}
