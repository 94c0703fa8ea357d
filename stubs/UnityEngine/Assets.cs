// Stand-in for the Unity engine: renderers, materials and sounds, kept as values; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = new Color (1, 1, 1, 1);
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		// every clip played, for the host to show
		internal static List<string> played = new List<string> ();
		public void PlayOneShot (AudioClip clip) { played.Add (clip.name); }
	}
}
