//Stand-in for the Unity engine
namespace UnityEngine;

public class GUIText : Component {
	public string text = "";
	public Material material = new Material();
}
