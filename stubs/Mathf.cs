//Stand-in for the Unity engine
namespace UnityEngine;

public static class Mathf {
	public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Max(0, System.Math.Min(1, t));
	public static float Abs(float f) => System.Math.Abs(f);
}
