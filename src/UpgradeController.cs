using UnityEngine;
using System.Collections;

[System.Serializable]
public class UpgradeController : MonoBehaviour {
	
	//Destroy upgrade based on tag (How the player picks it up)
	public void Start () {
        StartCoroutine("Expire");
        audio.clip = (AudioClip) Resources.Load("Audio/Effects/Powerup");
    }
	
	public IEnumerator Expire(){
		// The pickup stays solid for 20s, then blinks 7 times at 1s per cycle before being
		// destroyed, 27s in total.
		yield return new WaitForSeconds(20);
	    var i = 0;
        while(i < 7){
		    transform.renderer.enabled = true;
    		yield return new WaitForSeconds(0.5f);
        	transform.renderer.enabled = false;
	    	yield return new WaitForSeconds(0.5f);
    		i++;
        }
		Destroy(transform.gameObject);
    }
	
    //When it makes contact, send the player a message of what type of upgrade it is
	public IEnumerator OnTriggerEnter(Collider objectEnter){
        if(objectEnter.tag == "Player"){
	        // This returns null if the Player object has no ShipController.
	        var controller = objectEnter.transform.GetComponent("ShipController") as ShipController;
	        //Different types of upgrades for firing
		    if(transform.name == "LaserPower" || transform.name == "LaserPower(Clone)"){
		    	controller.ActivateUpgrade("blaster");
	        }
	        else if(transform.name == "MisslePower" || transform.name == "MisslePower(Clone)"){
		    	controller.ActivateUpgrade("missle");
            }

		    //Hide upgrade model for good, take it out of reach and play aquire sound
		    StopCoroutine("Expire");
		    renderer.enabled = false;
		    Destroy(collider);
		
		    audio.Play();
			//Destroy
			yield return new WaitForSeconds(audio.clip.length);
			Destroy(transform.gameObject);
	    }
    }
}
