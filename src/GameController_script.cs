using UnityEngine;

/// <summary>
/// Persistent singleton holding run state across scenes: time, score, batteries, round counters and
/// the saved high score.
/// </summary>
public class GameController_script : MonoBehaviour {

	//universal game CTRL
	public static GameController_script Control;
	
	//hud related
	public bool filmStarted;
	public int minutes_;
	public int seconds_;
	public int positive;
	
	//score related
	public int highScore;
	public int currentScore;
	
	//scene aka level related
	public int scene = 1;
	public int sceneForRocket = 1;
	public int batteries = 4;
	public Vector2 rocketLastPos = new Vector2(-6.12f, 0);
	public bool gameEnd;
	public bool cutScene;
	
	/// <summary>
	/// The first instance survives scene loads; copies made when a scene with this object loads
	/// again destroy themselves.
	/// </summary>
	void Awake(){
		//singleton
		
		if(Control == null){
			
			DontDestroyOnLoad(gameObject);
			
			Control = this;
			
		}else if(Control != this){
			
			Destroy(gameObject);
			
		}

	}
	
	/// <summary>
	/// On first run with no file, writes the current high score of 0 so the file exists afterwards.
	/// </summary>
	void Start(){
	
		//load score
		if (System.IO.File.Exists (Application.persistentDataPath + "/cn_highscore.dat")) {

			print("game loaded!");
			Load();
			
		} else {
			print("game saved!");
			Save();
		}
		
	}//end start
	
	
	//==============SAVE/LOAD RELATED METHODS=================
	[System.Serializable]
	class PlayerData{
		//player data for scores
		public int highScore;
		

	}
	
	/// <summary>
	/// File.Create truncates any old file; the format is a single 32-bit int with no header.
	/// </summary>
	public void Save(){
		
		//save method
		
		// SAVE PROCESS
		System.IO.FileStream file = System.IO.File.Create (Application.persistentDataPath + "/cn_highscore.dat");
		
		PlayerData data = new PlayerData ();
		data.highScore = highScore;

		System.IO.BinaryWriter writer = new System.IO.BinaryWriter (file);
		writer.Write (data.highScore);
		writer.Close ();
		
	}//end save method
	
	public void Load(){
		
		//if the file is there,open it
		if (System.IO.File.Exists (Application.persistentDataPath + "/cn_highscore.dat")) {
			System.IO.FileStream file = System.IO.File.Open (Application.persistentDataPath + "/cn_highscore.dat", System.IO.FileMode.Open);
			System.IO.BinaryReader reader = new System.IO.BinaryReader (file);
			PlayerData data = new PlayerData ();
			// A file shorter than four bytes makes ReadInt32 throw here.
			data.highScore = reader.ReadInt32 ();
			
			reader.Close ();
			
			highScore = data.highScore;

		}
		
	}//end load method
	
	
	public void Delete(){
		
		//if there is a save file
		if (System.IO.File.Exists (Application.persistentDataPath + "/cn_highscore.dat")) {
			
			//delete
			System.IO.File.Delete(Application.persistentDataPath + "/cn_highscore.dat");
			
		}
		
	}//end delete method
	
	/// <summary>
	/// Scheduled with Invoke from other scripts; clears the cut scene flag and loads the transition
	/// scene.
	/// </summary>
	void GotoBars(){
	
		cutScene = false;
		//goto bars
		Application.LoadLevel ("bars_tone");
		
		CancelInvoke ("GotoBars");
	
	}//end method
	
	
	//=============END SAVE/LOAD METHODS=================
	
	
}//end script
