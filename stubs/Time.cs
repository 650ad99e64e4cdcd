//Stand-in for the Unity engine
namespace UnityEngine;

public static class Time {
	public static float deltaTime = 0.02f, timeScale = 1;
}
