//Stand-in for the Unity engine
using System.Linq;

namespace UnityEngine;

//Orthographic, looking along +z
public class Camera : Component {
	public float orthographicSize = 5;

	//The camera on the object tagged MainCamera
	public static Camera main => Engine.objects.FirstOrDefault(candidate => candidate.tag == "MainCamera" && candidate.activeInHierarchy)?.GetComponent<Camera>();

	private float pixels => Screen.height / (2 * orthographicSize);

	/// <summary>
	/// Ignores the camera's rotation, unlike Unity, which applies it.
	/// </summary>
	public Vector3 WorldToScreenPoint(Vector3 position){
		Vector3 from = position - transform.position;
		return new Vector3(from.x * pixels + Screen.width / 2f, from.y * pixels + Screen.height / 2f, from.z);
	}

	public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3((position.x - Screen.width / 2f) / pixels, (position.y - Screen.height / 2f) / pixels, position.z);
	public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
}
