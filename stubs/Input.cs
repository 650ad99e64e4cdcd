//Stand-in for the Unity engine
using System.Collections.Generic;

namespace UnityEngine;

//Set by the host
public static class Input {
	//Keys pressed this frame, the held axes, the mouse, and whether its left button was released this frame
	public static List<KeyCode> keys = new List<KeyCode>();
	public static Dictionary<string, float> axes = new Dictionary<string, float>();
	public static Vector3 mousePosition;
	public static bool mouseUp;

	public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
}
