//Stand-in for the Unity engine
namespace UnityEngine;

//A sphere
public class Collider : Component {
	public float radius = 0.5f;
	public bool isTrigger;

	//Its object's own body or, failing that, its nearest ancestor's
	public new Rigidbody rigidbody {
		get {
			Transform at = transform;
			while(at != null && at.rigidbody == null){
				at = at.parent;
			}
			return at?.rigidbody;
		}
	}
}
