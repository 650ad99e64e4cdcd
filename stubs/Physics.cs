//Stand-in for the Unity engine
using System;
using System.Linq;

namespace UnityEngine;

public static class Physics {
	public static Collider[] OverlapSphere(Vector3 position, float radius) => Engine.Active<Collider>().Where(collider => (collider.transform.position - position).magnitude <= radius + collider.radius).ToArray();

	//The nearest sphere along the ray within maxDistance
	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance){
		hitInfo = new RaycastHit();
		foreach(Collider collider in Engine.Active<Collider>()){
			Vector3 to = collider.transform.position - ray.origin;
			float along = Vector3.Dot(to, ray.direction), depth = (float) Math.Sqrt(collider.radius * collider.radius - Vector3.Dot(to, to) + along * along);
			// Counts a sphere the ray starts inside, which Unity's Raycast misses.
			if(along + depth >= 0 && along - depth <= maxDistance){
				maxDistance = Math.Max(0, along - depth);
				hitInfo.transform = collider.transform;
			}
		}
		return hitInfo.transform != null;
	}
}
