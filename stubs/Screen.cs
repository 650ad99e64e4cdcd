//Stand-in for the Unity engine
namespace UnityEngine;

public static class Screen {
	public static int width = 800, height = 600;
}
