/*
 * Stands in for Unity's input, screen and immediate GUI: Input and Screen hold what the host sets,
 * and GUI draws nothing.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Space, E, Escape }

	public enum ScaleMode { ScaleToFit }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		private static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		private static HashSet<int> buttons = new HashSet<int>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static int touchCount {
			get { return touches.Length; }
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return buttons.Contains(button);
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held) keys.Add(key); else keys.Remove(key);
		}

		public static void SetMouseButton(int button, bool held)
		{
			if (held) buttons.Add(button); else buttons.Remove(button);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }

		public static string TextField(Rect position, string text)
		{
			// Returns the text unchanged because no typing reaches it. Unity's TextField returns
			// the text as the user has edited it.
			return text;
		}
	}
}
