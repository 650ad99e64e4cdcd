//Stand-in for the Unity engine
namespace UnityEngine;

//There is no sound device: playing changes nothing
public class AudioSource : Component {
	public AudioClip clip;

	public void Play(){
	}
}
