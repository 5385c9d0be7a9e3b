// Stand-in for the Unity engine's immediate-mode GUI: there is no renderer, so each frame's OnGUI
// calls are recorded for the host to print; GUI.Button answers true in the frame that the host
// pressed a button with that label.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIDraw
	{
		public string Kind;
		public Rect Position;
		public string Text;
		public Texture Image;
		public Color Color;
		public float Angle;
		public Vector2 Scale;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		static float s_Angle;
		static Vector2 s_Scale = Vector2.one;
		static string s_Pressed;

		/// What the last frame drew.
		public static List<GUIDraw> Drawn = new List<GUIDraw>();
		static List<GUIDraw> s_Drawing = new List<GUIDraw>();

		/// Host input: presses the OnGUI button with this label during the next frame.
		public static void HostPress(string label) { s_Pressed = label; }

		internal static void BeginFrame() { s_Drawing = new List<GUIDraw>(); }
		internal static void BeginBehaviour() { color = Color.white; s_Angle = 0; s_Scale = Vector2.one; }
		internal static void EndFrame() { Drawn = s_Drawing; s_Pressed = null; }
		internal static void ResetGui() { Drawn = new List<GUIDraw>(); s_Drawing = new List<GUIDraw>(); s_Pressed = null; }

		static void Record(string kind, Rect r, string text, Texture image)
		{
			s_Drawing.Add(new GUIDraw { Kind = kind, Position = r, Text = text, Image = image, Color = color, Angle = s_Angle, Scale = s_Scale });
		}

		public static void Box(Rect position, string text) { Record("Box", position, text, null); }
		public static void Label(Rect position, string text) { Record("Label", position, text, null); }
		public static bool Button(Rect position, string text)
		{
			Record("Button", position, text, null);
			if (s_Pressed == null || s_Pressed != text) return false;
			s_Pressed = null;
			return true;
		}
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, image == null ? null : image.name, image); }

		internal static void Rotate(float angle) { s_Angle += angle; }
		internal static void ScaleBy(Vector2 s) { s_Scale = new Vector2(s_Scale.x * s.x, s_Scale.y * s.y); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.Rotate(angle); }
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) { GUI.ScaleBy(scale); }
	}
}
