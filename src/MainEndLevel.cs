using UnityEngine;

/// <summary>
/// End screen: returns to nextLevel after 30 seconds or when Jump is pressed.
/// </summary>
public class MainEndLevel : MonoBehaviour
{
	public GUISkin mySkin;
	public string nextLevel;
	
	private float nextLevelTime; // seconds before the next level is loaded automatically

	public MainEndLevel() {
		// Set in the constructor, so the 30-second countdown starts with each new instance.
		nextLevelTime=30;
	}
		
	// Update is called once per frame
	void Update()
	{
		nextLevelTime -= Time.deltaTime;
		// Jump loads at once; otherwise the load waits until the timer goes below zero.
		if (nextLevelTime < 0 || Input.GetButtonDown ("Jump")) {
			Application.LoadLevel(nextLevel);
		}
	}

	// this functions gets called once
	void Start()
	{
	}
	
	// display the end message
	void OnGUI() {
		// we need to display same stuff on all screen
		GUI.skin = mySkin;
		
		// so, we're using a minnimun display size (1024*768), if the screen is smaller
		// we scale down to compensate
		int w = Screen.width;
		int h = Screen.height;
		// Same scaling as Main: smaller screens draw in 1024x768 units.
		if (w < 1024 && h < 768) {
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (w / 1024.0f, h / 768.0f, 1)); 
			w = 1024;
			h = 768;
		}
		
		else if (w < 1024) {
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (w / 1024.0f, 1, 1)); 
			w = 1024;
		}
		
		else if (h < 768) {
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, h / 768.0f, 1)); 
			h = 768;
		}
	
	    // display congratulation text
		GUI.Label(new Rect(w/2-200, h/2-50, 400, 1000), "CONGRATULATION!");
	    // All three lines share the 400-wide box centered at w/2 and are stacked 50 and 30 units
	    // apart.
	    GUI.Label(new Rect(w/2-200, h/2, 400, 1000), "You beat the game!");
	    GUI.Label(new Rect(w/2-200, h/2+30, 400, 1000), "Press JUMP / SPACEBAR to restart!");
	}

}
