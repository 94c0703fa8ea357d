// Stand-in for the Unity engine: what a frame draws, kept as text, and the editor's gizmo icons.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;

		// the labels and buttons of the frame, on the screen, and the button the host clicks
		internal static List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)> ();
		internal static string click;

		internal static void Begin ()
		{
			drawn.Clear ();
			matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1));
		}

		public static void Label (Rect position, string text) { Draw ("label", position, text); }

		public static bool Button (Rect position, string text)
		{
			Draw ("button", position, text);
			return text == click;
		}

		static void Draw (string kind, Rect r, string text)
		{
			Vector3 a = matrix.MultiplyPoint3x4 (new Vector3 (r.x, r.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4 (new Vector3 (r.x + r.width, r.y + r.height, 0));
			drawn.Add ((kind, new Rect (a.x, a.y, b.x - a.x, b.y - a.y), text));
		}
	}

	public static class Gizmos
	{
		internal static List<(Vector3 center, string name)> icons = new List<(Vector3, string)> ();
		public static void DrawIcon (Vector3 center, string name) { icons.Add ((center, name)); }
	}
}
