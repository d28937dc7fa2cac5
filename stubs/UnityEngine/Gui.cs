// Part of the stand-in for the Unity engine: immediate-mode GUI that records what is drawn, GUITexture and textures.
namespace UnityEngine {

/// <summary>Rectangles count in pixels from the top-left corner.</summary>
public class GUI {
	public static Color color = Color.white;
	/// <summary>True when a tap ends inside the rectangle this frame.</summary>
	public static bool Button(Rect position, string text, GUIStyle style) {
		Engine.Drawn.Add(("button", text, position));
		return Input.Clicked(position);
	}
	public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
	public static void Label(Rect position, string text) => Engine.Drawn.Add(("label", text, position));
	public static void DrawTexture(Rect position, Texture image) => Engine.Drawn.Add(("texture", image?.name, position));
}

public class GUIStyleState {
	public Color textColor;
}

public class GUIStyle {
	public int fontSize;
	public GUIStyleState normal = new GUIStyleState();
}

/// <summary>A placeholder: no pixels.</summary>
public class Texture : Object { }

public class Texture2D : Texture { }

public class GUITexture : Behaviour {
	public Texture texture;
	/// <summary>Screen pixels from the bottom-left corner, as touches count.</summary>
	public Rect pixelInset;
	public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
}
}
