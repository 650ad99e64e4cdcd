//Stand-in for the Unity engine
namespace UnityEngine;

public class Light : Component {
	public Color color = Color.white;
	public float intensity = 1;
}
