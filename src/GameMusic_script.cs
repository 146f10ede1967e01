using UnityEngine;

/// <summary>
/// Music player kept across scenes; picks the track from the name of each newly loaded scene.
/// </summary>
public class GameMusic_script : MonoBehaviour {

	public static AudioSource music;
	public AudioClip menuMusic;
	public AudioClip gameplayMusic;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
		music = gameObject.GetComponent<AudioSource> ();
		
	}//end start

	/// <summary>
	/// Gameplay music is only restarted if it is not already playing, so it runs on between rounds;
	/// the menu track always restarts.
	/// </summary>
	void OnLevelWasLoaded(){
	
		//switch between music when a scene is loaded
		if (Application.loadedLevelName == "menu") {
			
			music.Stop();
			music.clip = menuMusic;
			music.Play();
			
		} else if (Application.loadedLevelName == "bars_tone" && music.clip != gameplayMusic) {
			music.Stop();
			music.clip = gameplayMusic;
			music.Play();
		}
	
	}//end method
		
	// Update is called once per frame
	void Update () {
	
	}//end update
}//end script
