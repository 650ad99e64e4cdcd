//Stand-in for the Unity engine
namespace UnityEngine;

public struct Color {
	public float r, g, b, a;

	public Color(float r, float g, float b, float a){
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	/// <summary>
	/// Only white, green and cyan exist here; Unity offers more.
	/// </summary>
	public static Color white => new Color(1, 1, 1, 1);
	public static Color green => new Color(0, 1, 0, 1);
	public static Color cyan => new Color(0, 1, 1, 1);
	public override string ToString() => $"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})";
}
