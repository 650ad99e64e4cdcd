//Stand-in for the Unity engine
namespace UnityEngine;

public class WaitForSeconds {
	public float seconds;

	public WaitForSeconds(float seconds) => this.seconds = seconds;
}
