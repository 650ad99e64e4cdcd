using UnityEngine;
using System.Collections; 

[System.Serializable]
public class MissleController : MonoBehaviour {
	
	//Variables to disable appropriate components after a destroyed collision
	private GameObject smokeTrail;
	private GameObject engineLight;
	public ScoreKeeper scoreKeeperRef;
	
	public void Awake(){
		//Load sound pertaining to launch
		audio.clip = (AudioClip) Resources.Load("Audio/Effects/MissileLaunch");
		audio.Play();
	}
	
	public void Start () {
		//Find necessary children to deactivate on destruction
		smokeTrail = transform.FindChild("Smoke Trail").gameObject;
		engineLight = transform.FindChild("Light").gameObject;
	}
	
	public void OnBecameInvisible(){
        //Destroy once it leaves the screen
		if(transform.renderer.enabled){ 
            StartCoroutine(DestroyMissle());
        }
	}
    
    //Load ScoreKeeper reference for upgrade passing
    public void SetScoreKeeper(ScoreKeeper reference)
    {
        scoreKeeperRef = reference;
    }
	
	/// <summary>
	/// Only the first loop yields, so an Enemy in range delays the rest of the damage pass and the
	/// whole knockback pass by 0.2s each.
	/// </summary>
	public IEnumerator OnCollisionEnter(Collision missleHit){
		//Destroy on contact with items tagged Enemy, CapitalShip and Asteroid
		if(missleHit.transform.CompareTag("Asteroid") ||
            missleHit.transform.CompareTag("Enemy") ||
            missleHit.transform.CompareTag("CapitalShip")){
            
			StartCoroutine(DestroyMissle());
		
			//AoE DAMAGE
			Vector3 explosionPos = missleHit.transform.position;

			//Visual Effect
			GameFactory.Explosion("Large", explosionPos);

			//This is the explosion radius
			float radius = 25.0f;
			//This is the max damage
			float power = 300000.0f;

			// The sphere is centred on the struck object, not the missile, so the blast always
			// includes that object.
			Collider[] explodeRadius = Physics.OverlapSphere (explosionPos, radius);

			for(int i=0; i<explodeRadius.Length; i++)
			{		
				//In order to not ruin terrain
				if (!explodeRadius[i])
					continue;

				//Find rigidBodies explodeRadius
				if (explodeRadius[i].rigidbody != null &&
						!explodeRadius[i].CompareTag("Upgrade") &&
                        !explodeRadius[i].CompareTag("Projectile") && 
						!explodeRadius[i].CompareTag("Rocket"))
				{
					//Do not cause damage to player ship
					if(explodeRadius[i].CompareTag("Player")){
						continue;
					}

					//Damage to CapitalShip
					if(explodeRadius[i].CompareTag("CapitalShip")){
						// CapitalShips are not destroyed here; damage is left to their own Splash
						// handler.
						explodeRadius[i].SendMessage("Splash");
					}
					//Damage absorbed by shield
					else if(explodeRadius[i].CompareTag("Shield")){
						explodeRadius[i].SendMessage("Hit");
					}
					//Destroy and award for Enemy-tagged targets
					else if(explodeRadius[i].CompareTag("Enemy")){

						GameFactory.Explosion("Medium", explodeRadius[i].transform.position);
						
						// Waiting lets the Medium explosion show before the object goes. One
						// destroyed by something else meanwhile is skipped.
						yield return new WaitForSeconds(0.2f);
						
						if (explodeRadius[i])
							Destroy (explodeRadius[i].transform.gameObject);
					}
					else{
						GameFactory.Explosion("Medium", explodeRadius[i].transform.position);
					}
				}
			}

			//For exerting Knockback - larger radius
			Collider[] shockwaveRadius = Physics.OverlapSphere (explosionPos, radius*3);
			
			// The knockback pass runs after the damage pass, so objects destroyed above are
			// skipped by the null check.
			for(int i=0; i<shockwaveRadius.Length; i++)
			{
				//In order to not ruin terrain
				if (!shockwaveRadius[i])
					continue;

				//Find rigidBodies explodeRadius
				if (shockwaveRadius[i].rigidbody != null){
					// The radius is three times the damage radius (75 units). Force is full at the
					// centre and falls to zero at 75.
					shockwaveRadius[i].rigidbody.AddExplosionForce (power, explosionPos, radius*3, 0.0F, ForceMode.Impulse);
				}
			}
			
		}
	}

	//Kill the missle by deactivating chid objects and destroying collider + parent
	public IEnumerator DestroyMissle(){
		// The renderer flag doubles as an "already dying" marker that OnBecameInvisible checks.
		transform.renderer.enabled = false;
		smokeTrail.particleEmitter.emit = false;
        // The collider is removed at once so the missile cannot hit anything again during the 2s
        // wait while the smoke trail fades.
        Destroy(transform.collider);
        Destroy(engineLight);
		yield return new WaitForSeconds(2);
		Destroy(transform.gameObject);
	}
}
