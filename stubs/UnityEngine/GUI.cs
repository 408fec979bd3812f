// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUIStyle, GUISkin, Font, ScaleMode): nothing is
// drawn; each draw goes to the host's log by texture name or label text.
namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object { }

	public class Font : Object { }

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static int depth;
		internal static bool repaint = true;

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0)
		{
			if (repaint) Engine.Log("draw " + (image == null ? "null" : image.name));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (repaint) Engine.Log("label " + text);
		}

		// True when the left button is released this frame over the rectangle (GUI y runs down), in
		// the frame's first event only.
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			DrawTexture(position, image);
			Vector3 m = Input.mousePosition;
			return !repaint && Input.GetKeyUp(KeyCode.Mouse0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}
}
