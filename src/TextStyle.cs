/*
 * Draws an editable name field on each GUI pass; when Return is pressed, it sends the typed name
 * to GameManager as an InsertRow message.
 */
using UnityEngine;

[System.Serializable]
public class TextStyle : MonoBehaviour {
	
	//Text Manipulation
	public string defString = "PlayerName";										//Default string value
	public GUIStyle customGuiStyle;										//Style Manager
	public Rect rect;
	public GameObject manager;
	
	public void Start () {
		// Centers the 300-wide field horizontally: on an 800-pixel screen, x is 250.
		rect = new Rect(Screen.width * 0.5f - 150, Screen.height * 0.5f, 300, 20);
		manager = GameObject.Find("GameManager");
	}

	public void Update () {
		if(Input.GetKeyDown(KeyCode.Return))
			manager.SendMessage("InsertRow", defString);
	}

	//TextArea Properties
	public void OnGUI () {
		defString = GUI.TextField (rect, defString, customGuiStyle);
	}
}
