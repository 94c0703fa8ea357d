// Plays a scene of the start as a player would, through the start's own typed lines.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// All engine state the tests touch is static and shared, which is why the assembly turns off
/// parallel test runs and why each test must begin with Load.
/// </summary>
public abstract class Play
{
	protected static void Load (string scene)
	{
		Scenes.Register ();
		Screen.width = 1024;
		Screen.height = 768;
		Application.quit = false;
		AudioSource.played.Clear ();
		Application.LoadLevel (scene);
		// One frame runs so that GUI.drawn and object positions belong to the new scene before a
		// test reads them.
		Do ("wait 1");
	}

	protected static void Do (string line) { Program.Do (line); }

	protected static string Scene { get { return Engine.scenes[Application.loadedLevel].name; } }
	protected static string[] Labels { get { return GUI.drawn.Where (d => d.kind == "label").Select (d => d.text).ToArray (); } }
	protected static string[] Buttons { get { return GUI.drawn.Where (d => d.kind == "button").Select (d => d.text).ToArray (); } }
	protected static Transform Player { get { return Find ("Player"); } }

	protected static Transform Find (string name) { return GameObject.Find (name).transform; }
	protected static float Alpha (string name) { return GameObject.Find (name).GetComponent<Renderer> ().material.color.a; }
}
