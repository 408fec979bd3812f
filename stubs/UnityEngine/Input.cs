// Stand-in for UnityEngine's Input, KeyCode, Time, Screen, Application and AsyncOperation: the called
// members, fed by the host (Engine) instead of a device or a player build.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		A, C, D, E, F, H, N, S, W, Alpha1, Alpha2, Alpha3, Alpha4, Space, Return, Escape, LeftShift,
		UpArrow, DownArrow, F4, Mouse0, Mouse2
	}

	public static class Input
	{
		static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		static Vector3 lastMouse;

		// Called by the frame step: the keys held now and last frame give the edges.
		internal static void Frame(HashSet<KeyCode> held, Vector3 pointer)
		{
			before = now;
			now = new HashSet<KeyCode>(held);
			lastMouse = mousePosition;
			mousePosition = pointer;
		}

		public static Vector3 mousePosition { get; private set; }
		public static bool GetKey(KeyCode key) { return now.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return now.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !now.Contains(key) && before.Contains(key); }
		public static bool anyKey { get { return now.Count > 0; } }
		public static bool anyKeyDown { get { return !now.IsSubsetOf(before); } }
		public static bool GetButton(string buttonName) { return Engine.buttons.Contains(buttonName); }

		// "Horizontal" from A/D and "Vertical" from S/W; "Mouse X" and "Mouse Y" are the pointer's
		// movement in pixels since the last frame.
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal": return (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
				case "Vertical": return (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0);
				case "Mouse X": return mousePosition.x - lastMouse.x;
				case "Mouse Y": return mousePosition.y - lastMouse.y;
			}
			return 0;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	// Width and height are set by the host.
	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
		public static bool showCursor = true;
		public static bool lockCursor;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		// Set by the host: the save goes beside it, in dataPath/../State/.
		public static string dataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "juego", "Data");

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			LoadLevel(levelName);
			return Engine.pendingOperation = new AsyncOperation();
		}

		public static void Quit() { Engine.Log("quit"); }
		public static void OpenURL(string url) { Engine.Log("url " + url); }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
