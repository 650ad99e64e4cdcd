//Stand-in for the Unity engine
namespace UnityEngine;

public static class Application {
	//The host's builders of the levels
	public static System.Action[] levels;
	public static int loadedLevel;
	internal static int pending = -1;

	//At the end of the frame
	public static void LoadLevel(int index) => pending = index;
}
