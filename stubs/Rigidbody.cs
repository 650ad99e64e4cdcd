//Stand-in for the Unity engine
namespace UnityEngine;

public class Rigidbody : Component {
	public Vector3 velocity;
	public float mass = 1;
	public bool freezeRotation;

	public void AddRelativeForce(Vector3 force, ForceMode mode) => AddForce(transform.TransformDirection(force), mode);

	//Away from the centre, full there and nothing from the radius on
	public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode){
		Vector3 away = transform.position - explosionPosition;
		if(away.magnitude <= explosionRadius)
			AddForce(away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius)), mode);
	}

	private void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + (mode == ForceMode.Impulse ? force / mass : force);
}
