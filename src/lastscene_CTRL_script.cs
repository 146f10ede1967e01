/*
 * Cycles the camera background through dark red, green and blue: ColorChange advances colorMode
 * every half second, and each frame the background eases toward the matching swatch.
 */
using UnityEngine;

public class lastscene_CTRL_script : MonoBehaviour
{
	private int colorMode;	
	private Color colorSwatch;
	
	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
	
		colorSwatch = new Color(0.5f,0,0,1);
		
		InvokeRepeating("ColorChange",0.5f,0.5f);		
	}
	
	// Update is called once per frame
	void Update ()
	{
		colorSwitching();
	}
	
	void colorSwitching() {
		switch (colorMode) {
		case 0:
		colorSwatch = new Color(0.5f,0,0,1);
		break;
		case 1:
		colorSwatch = new Color(0,0.5f,0,1);
		break;
		case 2:
		colorSwatch = new Color(0,0,0.5f,1);
		break;
		}
		
		Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colorSwatch, 4 * Time.deltaTime);
	}
	
	void ColorChange() {
		// colorMode runs 0, 1, 2, 3 and back to 0; at 3 no case matches and the swatch keeps blue.
		if (colorMode < 3) {
		colorMode++;
		} else {
		colorMode = 0;
		}
	}
}
