//Stand-in for the Unity engine
namespace UnityEngine;

public static class GUI {
	//What the player typed into the focused field this frame, or null
	public static string typed;

	public static string TextField(Rect position, string text, GUIStyle style) => typed ?? text;
}
