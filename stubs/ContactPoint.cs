//Stand-in for the Unity engine
namespace UnityEngine;

public struct ContactPoint {
	public Vector3 point;
}
