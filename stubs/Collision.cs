//Stand-in for the Unity engine
namespace UnityEngine;

public class Collision {
	public GameObject gameObject;
	public Transform transform;
	public ContactPoint[] contacts;

	internal Collision(Collider other, Vector3 point){
		gameObject = other.gameObject;
		transform = other.transform;
		// A single contact here; Unity may report several.
		contacts = new[] { new ContactPoint { point = point } };
	}
}
