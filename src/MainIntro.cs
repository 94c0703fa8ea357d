using UnityEngine;

/// <summary>
/// Main menu: three buttons open the first tutorial, open the first level, or quit.
/// </summary>
public class MainIntro : MonoBehaviour
{
	// skin for menu
	public GUISkin mySkin;
	
	// loaded level
	public string firstLevel;
	public string firstTutorial;
	
	public bool showHelp = false;
	
	public string nextLevel = "";

	// how many tile in the level
	private int totalTiles = 10;

	// how many tile found by the player
	private int tilesFound = 0;	
	
	// did the player reach the goal ?
	bool levelDone = false;
	float nextLevelTime = 0.0f;

	// global random number
	private float random = 0.0f;
	private bool randomDone = false;	
	
	// default help is no level tutorial declared
	private string defaultHelp = @"Move - A, W, S, D, main joystick
Orbit Camera - Q, E, R, F, secondary joystick
Reset Camera - TAB, Joypad button 3 
Jump - SPACE, Joypad button 4
Use Glimpse - G, Joypad button 1
F1 - Toggle Help, Joypad button 2

The Joypad is the recommended controller! :)
Play through the tutorials to learn how to play the game.";

	// this function gets executed every frame
	void Update()
	{
	}

	// this functions gets called once
	void Start()
	{
	}
	
	// mostly draws the menu system
	void OnGUI() {
		// we need to display same stuff on all screen
		GUI.skin = mySkin;
		
		// so, we're using a minnimun display size (1024*768), if the screen is smaller
		// we scale down to compensate
		int w = Screen.width;
		int h = Screen.height;
		// Below 1024x768 the GUI matrix shrinks the layout, and w/h are set to the reference size
		// so the button rectangles stay in 1024x768 units. Only the axis that is too small is
		// scaled.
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
		
		// At h=768 the buttons start at y=192 and are 109 tall and 128 apart. At w=1024 they span
		// x 256 to 768.
		if (GUI.Button (new Rect (w / 4, h / 4, w / 2, h / 7), "Tutorials")) Application.LoadLevel(firstTutorial);
    	if (GUI.Button (new Rect (w / 4, h / 4+h / 6, w / 2, h / 7), "Start Game")) Application.LoadLevel(firstLevel);
   		// Application.Quit has no effect when run inside the editor.
   		if (GUI.Button (new Rect (w / 4, h / 4 + 2 * h / 6, w / 2, h / 7), "Exit")) Application.Quit();

	    // if level is finished, display congratulation text
		if (levelDone) GUI.Label(new Rect(w/2-200, h/2-50, 400, 1000), "LEVEL COMPLETE!");
	}
}
