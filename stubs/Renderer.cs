//Stand-in for the Unity engine
namespace UnityEngine;

public class Renderer : Component {
	public bool enabled = true;
	public Material material = new Material();
	internal bool seen;
}
