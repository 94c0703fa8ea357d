// The host's part of the engine: registers the scenes, loads "intro", then for each typed line
// runs frames and prints what the screen shows. Ends at the end of input or when the game quits.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Scenes.Register ();
		Application.LoadLevel ("intro");
		Do ("wait 1");
		Console.Write (Show ());
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			Do (line);
			Console.Write (Show ());
		}
	}

	// "click Start Game" clicks a button; "w 50" holds keys for 50 frames (one if no count is
	// given); "wait 125" runs frames with no key
	public static void Do (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// each line presses its keys anew
		Input.before = new HashSet<string> ();
		// a click's frame, then one that shows what it did
		if (words[0] == "click") {
			GUI.click = line.Trim ().Substring (5).Trim ();
			Step ();
			Step ();
		}
		else {
			int frames = int.TryParse (words[^1], out int n) ? n : 1;
			string[] keys = words.Where (w => w != "wait" && !int.TryParse (w, out _)).ToArray ();
			for (int i = 0; i < frames && !Application.quit; i++) Step (keys);
		}
		// a level load shows in the next frame
		if (Engine.pending >= 0) Step ();
	}

	static void Step (params string[] keys)
	{
		Input.held = new HashSet<string> (keys);
		Engine.Frame ();
	}

	// the GUI of the last frame, the sounds since the last look, and the objects of the scene
	public static string Show ()
	{
		StringBuilder s = new StringBuilder ("-- " + Engine.scenes[Application.loadedLevel].name + "\n");
		foreach (var d in GUI.drawn) s.AppendLine (d.kind + ": " + d.text);
		if (AudioSource.played.Count > 0) s.AppendLine ("sounds: " + string.Join (" ", AudioSource.played));
		AudioSource.played.Clear ();
		foreach (GameObject o in Engine.objects) {
			s.Append (o.name + " " + o.transform.position);
			float yaw = o.transform.rotation.eulerAngles.y;
			if (yaw != 0) s.Append (" turned " + yaw.ToString ("F0"));
			Renderer r = o.GetComponent<Renderer> ();
			if (r != null) s.Append ((r.enabled ? " shown" : " hidden") + " alpha " + r.material.color.a.ToString ("F2") + " offset " + r.material.mainTextureOffset);
			// as an editor's scene view asks for them
			Gizmos.icons.Clear ();
			foreach (MonoBehaviour b in o.Behaviours ()) Engine.Call (b, "OnDrawGizmos");
			foreach (var icon in Gizmos.icons) s.Append (" icon " + icon.name + " at " + icon.center);
			s.AppendLine ();
		}
		return s.ToString ();
	}
}
