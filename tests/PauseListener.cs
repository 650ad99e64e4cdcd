using UnityEngine;

//Counts the TogglePause messages that reach its object
public class PauseListener : MonoBehaviour {
	public int pauses;

	public void TogglePause(){
		pauses++;
	}
}
