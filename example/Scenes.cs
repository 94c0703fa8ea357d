// The game's scenes in build order, wired as Unity's inspector would wire them. The player walks
// along -z: ground, a glimpse item, a bridge of hidden tiles over a gap, then the goal.
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		Engine.scenes.Clear ();
		Engine.scenes.Add (("intro", Intro));
		Engine.scenes.Add (("tutorial", Tutorial));
		Engine.scenes.Add (("level", Level));
		Engine.scenes.Add (("end", End));
	}

	static void Intro ()
	{
		MainIntro main = new GameObject ("Main").AddComponent<MainIntro> ();
		main.firstTutorial = "tutorial";
		main.firstLevel = "level";
	}

	static void Tutorial ()
	{
		Main main = Common ();
		main.levelTitle = "Tutorial: magic tiles";
		main.levelTutorial = "Hidden tiles bridge the gap ahead: step on them to reveal them.\nPress G to spend a glimpse and see the tiles around you.";
		for (int i = 1; i <= 4; i++) Tile ("Tile" + i, 0, -3.5f - i, 2);
		Box ("Ground2", new Vector3 (0, -0.5f, -9), new Vector3 (4, 1, 2));
		Item ("Goal", new Vector3 (0, 1, -9)).AddComponent<Goal> ();
	}

	static void Level ()
	{
		Main main = Common ();
		main.levelTitle = "Level 1: the cube";
		main.nextLevel = "end";
		Tile ("Tile1", 0, -4.5f, 2);
		// one of three places, 1 unit apart
		MagicTile random = Tile ("Tile2", -1.5f, -5.5f, 1);
		random.randomAlternatives = 3;
		Tile ("Tile3", 0, -6.5f, 2);
		Box ("Ground2", new Vector3 (0, -0.5f, -8.5f), new Vector3 (4, 1, 3));
		Item ("Goal", new Vector3 (0, 1, -9)).AddComponent<Goal> ();

		// on the ground, beside its edge at x 2
		GameObject cube = Box ("CompanionCube", new Vector3 (1.5f, 0.5f, 0), new Vector3 (1, 1, 1));
		cube.AddComponent<Rigidbody> ();
		cube.AddComponent<CompanionCube> ();

		GameObject lava = new GameObject ("Lava");
		lava.transform.position = new Vector3 (0, -3, -4);
		lava.AddComponent<Renderer> ();
		lava.AddComponent<Lava> ();
	}

	static void End ()
	{
		new GameObject ("Main").AddComponent<MainEndLevel> ().nextLevel = "intro";
	}

	// what every level has: Main, the ground, the player, the camera rig and a glimpse item
	static Main Common ()
	{
		Main main = new GameObject ("Main").AddComponent<Main> ();
		Box ("Ground", new Vector3 (0, -0.5f, -1), new Vector3 (4, 1, 6));
		Vector3 spawn = new Vector3 (0, 1, 0);
		new GameObject ("Spawnpoint").AddComponent<Spawnpoint> ().transform.position = spawn;

		GameObject player = new GameObject ("Player");
		player.transform.position = spawn;
		// brings the PlayerControl and CharacterController that it requires
		player.AddComponent<PushObjects> ();
		PlayerControl control = player.GetComponent<PlayerControl> ();
		control.sndSource = player.AddComponent<AudioSource> ();
		control.sndJump = Clip ("jump");
		control.sndDead = Clip ("dead");
		control.sndGet = Clip ("get");
		control.sndYeah = Clip ("yeah");

		GameObject focus = new GameObject ("CameraFocus");
		focus.transform.position = spawn;
		focus.AddComponent<SpringFollow> ().target = player.transform;
		GameObject reset = new GameObject ("CameraReset");
		reset.transform.position = new Vector3 (0, 3, 4);
		CameraControl camera = new GameObject ("CameraTarget").AddComponent<CameraControl> ();
		camera.target = focus.transform;
		camera.resetPos = reset.transform;

		Item ("Glimpse", new Vector3 (0, 1, -2)).AddComponent<GlimpseItem> ();
		return main;
	}

	static GameObject Box (string name, Vector3 position, Vector3 size)
	{
		GameObject o = new GameObject (name);
		o.transform.position = position;
		o.AddComponent<BoxCollider> ().size = size;
		return o;
	}

	// a hidden tile, its top level with the ground
	static MagicTile Tile (string name, float x, float z, float width)
	{
		GameObject o = Box (name, new Vector3 (x, -0.1f, z), new Vector3 (width, 0.2f, 1));
		o.tag = "tile";
		o.AddComponent<Renderer> ();
		return o.AddComponent<MagicTile> ();
	}

	// a spinning thing the player collects by touching it
	static GameObject Item (string name, Vector3 position)
	{
		GameObject o = Box (name, position, new Vector3 (0.5f, 0.5f, 0.5f));
		o.tag = "item";
		o.AddComponent<Item> ();
		return o;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}
}
