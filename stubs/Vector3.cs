//Stand-in for the Unity engine
namespace UnityEngine;

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z){
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 back => new Vector3(0, 0, -1);
	public float magnitude => (float) System.Math.Sqrt(Dot(this, this));
	/// <summary>
	/// A vector of tiny but nonzero length is scaled up here, whereas Unity returns the zero
	/// vector.
	/// </summary>
	public Vector3 normalized => magnitude > 0 ? this / magnitude : this;

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}
