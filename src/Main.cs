using UnityEngine;

/// <summary>
/// Per-level controller: tile count, HUD, help, pause menu, and loading the next level 2.5 s after
/// the goal.
/// </summary>
public class Main : MonoBehaviour
{
	// skin for menu
	public GUISkin mySkin;
	
	// title and help (loaded from level)
	public string levelTitle = "";
	public string levelTutorial = "";
	public bool showHelp = false;
	
	public string nextLevel = "";

	// how many tile in the level
	private int totalTiles = 10;

	// how many tile found by the player
	private int tilesFound = 0;	
	
	// did the player reach the goal ?
	bool levelDone = false;
	float nextLevelTime = 0.0f;

	private string defaultHelp = @"Move - A, W, S, D
Jump - SPACE
Use Glimpse - G
F1 - Toggle Help

Play through the tutorials to learn how to play the game.";

	// global random number, drawn once per level
	private float random = 0.0f;
	private bool randomDone = false;	
	private bool escPressed = false;

	// this function gets executed every frame
	void Update()
	{
		// next level ?
		if (levelDone) {
			nextLevelTime -= Time.deltaTime;
			if (nextLevelTime < 0) {
				// Cleared first so that the level load is requested only once.
				levelDone = false;
				// An empty nextLevel falls back to the next scene in build order.
				if (nextLevel != string.Empty) Application.LoadLevel(nextLevel);
				else Application.LoadLevel(Application.loadedLevel+1);
			}
		}
		
		// toggle help
		if (Input.GetButtonDown("Fire2")) showHelp = !showHelp;
		
		if (Input.GetKeyDown("escape")) escPressed = !escPressed;
	}

	// this functions gets called once
	void Start()
	{
		// we need to tell how many tiles there are
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("tile");
		// Counted once at start; every object tagged "tile" counts, even one never reached.
		totalTiles = tiles.Length;
	}

	// this function displays interface
	void OnGUI() {
		// we need to display same stuff on all screen
		GUI.skin = mySkin;

		// so, we're using a minnimun display size (1024*768), if the screen is smaller
		// we scale down to compensate
		int w = Screen.width;
		int h = Screen.height;
		// Below 1024x768 the GUI is scaled down and w/h are set to the reference size, so the
		// layout below is in 1024x768 units. At 800 wide, x scales by 0.78125. Only the smaller
		// axis scales, so aspect can stretch.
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
		
		// we need the player object to get informations about him...
		PlayerControl player = (PlayerControl) GameObject.Find("Player").GetComponent("PlayerControl");

		// this displays the text "X/Y tiles found" in upper left corner
		GUI.Label (new Rect (10, 10, 400, 100), "Tiles found "+tilesFound+" / "+totalTiles);
		// same for glimpse number
		GUI.Label (new Rect (w-300, 10, 300, 100), "Glimpses: " + player.GetGlimpseNb());
		// title of level at the top-middle
		GUI.Label (new Rect (10, 60, 400, 100), levelTitle);
		
		// if help activated, show it
		if (showHelp) GUI.Label(new Rect(10,95,w*2/3,600),		
		    	(levelTutorial != string.Empty) ?	 	// level specific tutorial, or fallback to default help
			        levelTutorial : defaultHelp );
	    
	    // show fps on screen
		GUI.Label(new Rect(10,h-35,w-20,50), (1.0f / Time.smoothDeltaTime).ToString("#.") + "fps (press F1 for HELP)");
		
		// if level is finished, display congratulation text
		if (levelDone) GUI.Label(new Rect(w/2-200, h/2-50, 400, 1000), "LEVEL COMPLETE!");
	
		// Buttons are h/7 tall and spaced h/6 apart, which leaves a gap between them.
		if (escPressed) {
  			if (GUI.Button (new Rect (w / 4, h / 4, w / 2, h / 7), "Continue playing")) escPressed = false;
   			if (GUI.Button (new Rect (w / 4, h / 4 + h / 6, w / 2, h / 7), "Back to the main menu")) Application.LoadLevel("intro");
		}
	}
	

	// public function to modify the "number of tiles found" var from outside
	public void NewTileFound() {
		// Has no upper bound; MagicTile calls it only once per tile.
		tilesFound++;
	}
	
	// public function to notify the main object that the level was completed
	public void LevelComplete() {
		levelDone = true;
		// A second call restarts the 2.5 s countdown.
		nextLevelTime = 2.5f;
	}
	
	// thi function return the global random number, used to modify levels
	public float GetGlobalRandom() {
		// Drawn on the first call, then fixed while this object exists, so every MagicTile gets
		// the same value.
		if (!randomDone) {
			random = Random.value;
			randomDone = true;
		}
		return random;
	}
}
