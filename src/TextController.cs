using UnityEngine;

[System.Serializable]
public class TextController : MonoBehaviour {

	public int level;
	
	//Highlight button for level select
	public void OnMouseEnter(){
		renderer.material.color = Color.green;
	}
	//Reset
	public void OnMouseExit(){
		renderer.material.color = Color.cyan;
	}
	//Load Level
	public void OnMouseUp(){
		renderer.material.color = Color.cyan;
		// The message carries the level number joined to the object's name, e.g. level 2 on "Play"
		// gives "2Play".
		SendMessageUpwards("ButtonClicked", level + transform.name);
	}
	
	//Passes Value to ButtonController
	public int GetLevel(){
		return level;
	}
	
}
