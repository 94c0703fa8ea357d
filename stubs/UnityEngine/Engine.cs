// Stand-in for the Unity engine: the frame loop, time, input, screen and application.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("Example"), InternalsVisibleTo ("Tests")]

namespace UnityEngine
{
	// What the engine runs: the scenes in build order, the loaded scene's objects, one frame at a time
	internal static class Engine
	{
		internal static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> destroyed = new List<GameObject> ();
		internal static int pending = -1;

		internal static void Frame ()
		{
			if (pending >= 0) {
				objects.Clear ();
				destroyed.Clear ();
				Application.loadedLevel = pending;
				pending = -1;
				scenes[Application.loadedLevel].build ();
			}
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			Message ("FixedUpdate");
			Physics.Step ();
			Message ("Update");
			GUI.Begin ();
			Message ("OnGUI");
			GUI.click = null;
			objects.RemoveAll (destroyed.Contains);
			destroyed.Clear ();
			Input.before = Input.held;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (o => o.Behaviours ()).ToList ();
		}

		static void Message (string name)
		{
			foreach (MonoBehaviour b in Behaviours ()) Call (b, name);
		}

		// a message by name, public or not, to the script that has it
		internal static void Call (object target, string name, params object[] args)
		{
			MethodInfo m = target.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	// One fixed step a frame
	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get; internal set; }
	}

	// The keys held this frame, as the Input Manager maps them to buttons and axes
	public static class Input
	{
		static readonly Dictionary<string, (string name, int sign)> map = new Dictionary<string, (string, int)> {
			{ "w", ("Vertical", 1) }, { "s", ("Vertical", -1) },
			{ "d", ("Horizontal", 1) }, { "a", ("Horizontal", -1) },
			{ "e", ("Camera X", 1) }, { "q", ("Camera X", -1) },
			{ "r", ("Camera Y", 1) }, { "f", ("Camera Y", -1) },
			{ "space", ("Jump", 1) }, { "g", ("Fire1", 1) }, { "f1", ("Fire2", 1) }, { "tab", ("Fire3", 1) },
		};
		internal static HashSet<string> held = new HashSet<string> (), before = new HashSet<string> ();

		static IEnumerable<string> Keys (string name, int sign)
		{
			return held.Where (k => map.TryGetValue (k, out var m) && m == (name, sign));
		}

		public static bool GetButton (string buttonName) { return Keys (buttonName, 1).Any (); }
		public static bool GetButtonDown (string buttonName) { return Keys (buttonName, 1).Any (k => !before.Contains (k)); }
		public static bool GetKeyDown (string name) { return held.Contains (name) && !before.Contains (name); }
		public static float GetAxis (string axisName) { return Keys (axisName, 1).Count () - Keys (axisName, -1).Count (); }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		internal static bool quit;

		// the load runs at the start of the next frame
		public static void LoadLevel (int index) { Engine.pending = index; }
		public static void LoadLevel (string name) { LoadLevel (Engine.scenes.FindIndex (s => s.name == name)); }
		public static void Quit () { quit = true; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}
}
