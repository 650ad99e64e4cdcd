using UnityEngine;
using System.Text.RegularExpressions;

[System.Serializable]
public class ButtonController : MonoBehaviour {

	//Loads the level whose number leads the clicked button's message, e.g. "1Play"
	public void ButtonClicked(string button){
		Application.LoadLevel(int.Parse(Regex.Match(button, "^[0-9]+").Value));
	}
}
