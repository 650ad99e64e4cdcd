//Stand-in for the Unity engine
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Transform : Component {
	public Vector3 localPosition;
	public Vector3 right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);
	public List<Transform> children = new List<Transform>();
	private Transform parentTransform;

	public Vector3 position {
		// Adds only the parent's position, ignoring the rotation and scale that Unity applies.
		get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
		set => localPosition = parentTransform == null ? value : value - parentTransform.position;
	}

	//Re-parenting keeps the world position
	public Transform parent {
		get => parentTransform;
		set {
			Vector3 at = position;
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			position = at;
		}
	}

	public Transform FindChild(string name) => children.FirstOrDefault(child => child.name == name);

	public void LookAt(Vector3 target, Vector3 worldUp){
		forward = (target - position).normalized;
		right = Vector3.Cross(worldUp, forward).normalized;
		up = Vector3.Cross(forward, right);
	}

	//Degrees about its own axes
	public void Rotate(Vector3 eulerAngles){
		// Turns about y, then x, then z; Unity's Rotate applies z, x, then y.
		Turn(up, eulerAngles.y);
		Turn(right, eulerAngles.x);
		Turn(forward, eulerAngles.z);
	}

	private void Turn(Vector3 axis, float degrees){
		double angle = degrees * System.Math.PI / 180;
		float cos = (float) System.Math.Cos(angle), sin = (float) System.Math.Sin(angle);
		Vector3[] turned = new[] { right, up, forward }.Select(v => v * cos + Vector3.Cross(axis, v) * sin + axis * (Vector3.Dot(axis, v) * (1 - cos))).ToArray();
		right = turned[0];
		up = turned[1];
		forward = turned[2];
	}

	internal Vector3 TransformDirection(Vector3 direction) => right * direction.x + up * direction.y + forward * direction.z;
}
