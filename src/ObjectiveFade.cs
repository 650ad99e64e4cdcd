/*
 * Fades a GUIText's material alpha toward zero. Update starts a Fade coroutine every frame, and
 * each running coroutine lowers alpha a step per frame until it reaches zero.
 */
using UnityEngine;
using System.Collections; 

[System.Serializable]
public class ObjectiveFade : MonoBehaviour {

	//Fades a guitext object with the alpha color map
	public void Update () {
		StartCoroutine(Fade());
	}
    
	public IEnumerator Fade(){
        while(guiText.material.color.a > 0){
            guiText.material.color = new Color(guiText.material.color.r,
                                                guiText.material.color.g,
                                                guiText.material.color.b,
                                                guiText.material.color.a - 0.1f * Time.deltaTime*0.02f);
            yield return null;
        }
    }
}
