using UnityEngine;

[System.Serializable]
public class ShieldController : MonoBehaviour {
	private GameObject shield;																			//The Shield Animation
	private Light shieldLight;																			//The Shield Light
	public float shieldStrength;																		//strength of shield, RGB value manipulated for hit animation
	public float smooth = 1;		//Frequency at which strength fades/grows
	
	public int hitpoints;
	public int maxHitpoints = 100;
	
	private AudioClip sparkSound1;
	private AudioClip sparkSound2;
	
	public void Start (){
		shield = transform.gameObject;																	//Find the Shield so it can be activated/deactivated
		shieldLight = transform.FindChild("Light").light;
		shieldLight.color = shield.renderer.material.GetColor("_Color");								//Get the main RGB value from the shader
		
		//Load sound
		sparkSound1 = (AudioClip) Resources.Load("Audio/Effects/ElectricSpark1");
		sparkSound2 = (AudioClip) Resources.Load("Audio/Effects/ElectricSpark2");
		hitpoints = maxHitpoints;
		Main();
	}
	
	public void OnCollisionEnter(Collision hit){
		SparkSound();
		if(hit.transform.CompareTag("Asteroid") ||
           hit.transform.CompareTag("Projectile")){
            
			hitpoints = hitpoints - 10;
			// Recharge starts only once hitpoints fall below zero. From 100, that is on the 11th
			// hit, at -10.
			if(hitpoints < 0){														//After max HP death, deactivate, then recharge
				transform.parent.SendMessage("ReactivateShield");								//Shields recharge after 5 seconds of inactivity
			}
            // Asteroids bounce off and survive; projectiles are consumed.
            if(!hit.transform.CompareTag("Asteroid"))
                Destroy (hit.gameObject);												//Destroy projectiles
			Hit ();																						//Otherwise, accept damage as normal

		}
		
		// contacts[0] is read for every collision, whatever the tag.
		GameFactory.Spark(hit.contacts[0].point, transform);

	}
	
	public void Update () {		//Smoothly transition
		IntensityChanging();
	}
	
	public void IntensityChanging(){
		// Each frame strength moves toward 0 by the fraction deltaTime*smooth. At 50 fps with
		// smooth 1 that is 2%, so a hit peak of 4 fades over a few seconds.
		shieldStrength = Mathf.Lerp (shieldStrength, 0, (Time.deltaTime * smooth));
		shield.renderer.material.SetFloat("_Strength", shieldStrength);
		shieldLight.intensity = shieldStrength;
	}
	
	//SetHit change via colliders caused by: hit on collider with object of tag projectile
	public void Hit () {
		// Sets the peak that IntensityChanging then fades back down.
		shieldStrength = 4;
	}
	
	public void RegenerateShield () {
		
		hitpoints = hitpoints + 2;
		if(hitpoints > maxHitpoints){
			hitpoints = maxHitpoints;
		}
	}
	
	public void SparkSound () {
		// The int overload of Random.Range excludes the max, so this picks 1 or 2 with even odds.
		if(Random.Range(1,3) == 1){
			audio.clip = sparkSound1;
		}
		else{
			audio.clip = sparkSound2;
		}
		audio.Play();
	}
	
	public void Reboot () {
		hitpoints = maxHitpoints;
		Hit();
	}
	
	/// <summary>
	/// Main is not a Unity callback: Start calls it to begin regeneration.
	/// </summary>
	public void Main (){
		//Recharge shield by 2 every second
		InvokeRepeating("RegenerateShield", 1, 1);
	}
}
