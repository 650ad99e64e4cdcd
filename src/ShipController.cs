using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShipController : MonoBehaviour {
	public int HP;

	//Player Controller
    public int maxHP = 100;
    public int speed = 180;
    public float fireRate = 0.25f;
	public int powerupLeft;
	public bool powerupUpdated = true;
	//Ship Animation and Avatar Position
	private GameObject leftEngine;
    private GameObject rightEngine;
    private GameObject leftDampener;
    private GameObject rightDampener;
	//Shield
	private GameObject shield;

	//Avatar Movement
	private Vector3 screenPos; 
	public Vector3 offset;																		//Align empty object with centering of ship

	//GameOverText
	private GUIText endGameTxt;
    private GameObject manager;

	//Finds the game over text and the game manager
    public void Awake () {
        endGameTxt = (GUIText) GameObject.Find("TextManager/TextEnd").GetComponent(typeof(GUIText));    //Player Hit and death effect text
        manager = GameObject.Find("GameManager");           //End game and reset
    }

	public void Start () {
		leftEngine = transform.FindChild("LeftEngine").gameObject;
        rightEngine = transform.FindChild("RightEngine").gameObject;
        leftDampener = transform.FindChild("LeftDampener").gameObject;
        rightDampener = transform.FindChild("RightDampener").gameObject;
		shield = transform.FindChild("Shield").gameObject;
		// A 180° turn about Y, applied after LookAt, so the model faces the mouse.
		offset = new Vector3(0f, 180f, 0f); 																//Fix to center
		rigidbody.freezeRotation = true;
		HP = maxHP;
		Main();
	}
	
	//Movement constraints for Player
	public void IsWithinScreen () {
		screenPos = Camera.main.WorldToScreenPoint(transform.position);
		
		// The screen wraps around: leaving one edge moves the ship to the opposite edge at the
		// same depth.
		if(screenPos.y > Screen.height){																  //Too high
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(screenPos.x, 0, screenPos.z));	//Migrate to bottom
		}
		else if(screenPos.y < 0){																		  //Too low
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(screenPos.x, Screen.height, screenPos.z));
		}
		if(screenPos.x > Screen.width){																	  //Too right
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(0, screenPos.y, screenPos.z));	//Migrate to left
		}
		else if(screenPos.x < 0){																		  //Too left
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, screenPos.y, screenPos.z));
		}
	}
	
	//Pause Listener, read once a frame
	public void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			ToggleTime();
		}
	}
	
	//Steering
	public void FixedUpdate () {
		//Forward / Backward Thrust
		if(Input.GetAxis("Vertical") != 0){
			
			leftEngine.particleSystem.enableEmission = true;															    //Throttle animation on
            rightEngine.particleSystem.enableEmission = true;
            leftDampener.particleSystem.enableEmission = false;														    //Dampener deacvtivation
            rightDampener.particleSystem.enableEmission = false;
			
			// The input is negated along Vector3.back. Because VelocityChange ignores mass, the
			// thrust does not depend on the ship's mass.
			rigidbody.AddRelativeForce(Vector3.back*(Input.GetAxis("Vertical") * speed * Time.deltaTime),
						ForceMode.VelocityChange);
		}
		else{
			leftEngine.particleSystem.enableEmission = false;															    //Turn off throttle animation when release
            rightEngine.particleSystem.enableEmission = false;
            leftDampener.particleSystem.enableEmission = true;															    //Trigger Velocity Control
            rightDampener.particleSystem.enableEmission = true;
			// Called every physics step while idle, which queues many DampenSpeed calls.
			Invoke ("DampenSpeed", 1);																					    //Stabilize Ship after 1s
		}
	}
    
    //Blaster - faster fire rate
    public void StartFireRateUpgrade(){
        Debug.Log ("FireRate upgrade!");
        fireRate = 0.12f;
        BroadcastMessage("UpdateFireRate", fireRate);
		// Each blaster pickup adds 10 seconds, counted down by UpgradeExpiration once per second.
		powerupLeft = powerupLeft + 10;
		powerupUpdated = false;
    }
    
    //Missle - cache of 12 missles
    public void MissleCache(){
        Debug.Log ("You received 12 rockets");
        BroadcastMessage("UpdateRockets", 12);
    }
	
	//Player Upgrade Handlers) - When interacting with a powerup (upgrade)
	public void ActivateUpgrade(string upgrade){
		switch(upgrade){
			case "blaster":
				StartFireRateUpgrade();
				break;
			case "missle":
				MissleCache();
				break;
			default:
				break;
		}
	}
	
	public void UpgradeExpiration(){
		// powerupUpdated defaults to true; the countdown runs once a blaster pickup clears it.
		if(!powerupUpdated){
            if(powerupLeft > 0){
		        powerupLeft--;
            }
            else{
		        fireRate = 0.25f;
		        BroadcastMessage("UpdateFireRate", fireRate);
            }
        }
	}

	//Freelook movement - follows mouse with Left Alt forward view button
	public void MouseAiming(){
			
		// Uses the ship's screen depth so ScreenToWorldPoint lands on the ship's plane.
		Vector3 screenMousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPos.z);
		//Raycast a mouse position within main camera (sits above ship)
		Ray camToMouse = Camera.main.ScreenPointToRay(screenMousePos);
		RaycastHit mouseToTarget;
		
		//Check for a collision between the raycast and a wall
		if(Physics.Raycast(camToMouse, out mouseToTarget, 100)){
			//Halt routine when the mouse points at anything but a Shield
			if(mouseToTarget.transform.name!="Shield"){
				return;
			}
		}
		
		//Local rotation to mouse - find relevant axes
		Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(screenMousePos);
		transform.LookAt(mouseWorldPos, Vector3.back);

		//Rotate to create centering offset
		transform.Rotate(offset);
	}
	
	//Auto deceleration of ship down to -2 speed
	public void DampenSpeed(){																							//Reset ship movement
		if(Mathf.Abs(rigidbody.velocity.x) < 2 &&																					//Excessive movement causes racing and uncontrollable translations
			Mathf.Abs(rigidbody.velocity.y) < 2){																					//Manual break - drop it under x-2y2
			leftDampener.particleSystem.enableEmission = false;														//Turn off dampeners after ship halted
			rightDampener.particleSystem.enableEmission = false;
		}
		else{																											//Continue call
			// Re-checks every 0.5s until the ship is slow enough.
			Invoke ("DampenSpeed", 0.5f);
		}
	}

	//Collision
	public void OnCollisionEnter(Collision hit){
		// While the shield is active, the shield's own collider takes the hit instead.
		if(!shield.activeInHierarchy && (hit.transform.CompareTag("Projectile") || hit.transform.CompareTag("Asteroid"))){		//Damage to Player w/o Shield active
        	//Destroy projectile
            if(hit.transform.CompareTag("Projectile")){
        	    Destroy(hit.gameObject);
                HP = HP - 10;
            }
            else{
        	    Destroy(hit.gameObject);
                GameFactory.Explosion("Small", transform.position);
                HP = HP - 25;
            }
        
			//Player Death
			if(HP < 0){
				GameFactory.Explosion("Medium", transform.position);
				
				Destroy(transform.gameObject);
				endGameTxt.text = "You Lose!";
                manager.SendMessage("EndGame");
				// Stopping time also freezes WaitForSeconds coroutines until timeScale is
				// restored.
				Time.timeScale = 0.0f;
            }
		}
	}
	
	public IEnumerator ReactivateShield(){
		// Deactivating the shield lets hits reach the ship's HP check for 5 seconds.
		shield.SetActive(false);
		yield return new WaitForSeconds(5);
		shield.SetActive(true);
		shield.SendMessage("Reboot");
	}
	
	//Starts/Stops Pause Effects
	public void ToggleTime(){
		transform.BroadcastMessage("TogglePause");
	}

	//Calls Mouse Aiming
	public void Main(){		
		//Upgrades - ends upgrade early when dying in allotted time frame
        InvokeRepeating("UpgradeExpiration", 1, 1);
		//Clamp to screen
		InvokeRepeating("IsWithinScreen", 1.0F,0.5F);
		//Calls mouse aimimg (centering of ship on mouse)
		InvokeRepeating ("MouseAiming", 1.0F, 0.05F);
		
	}
	
}
