//Stand-in for the Unity engine
namespace UnityEngine;

public static class Random {
	private static System.Random numbers = new System.Random();

	//The max is excluded
	public static int Range(int min, int max) => numbers.Next(min, max);
}
