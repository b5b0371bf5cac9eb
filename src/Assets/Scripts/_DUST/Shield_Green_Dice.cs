/*
 * Lets the player shield one green die by clicking it. A raycast from the main camera finds the
 * clicked die, and a shield effect is attached to it. Every green die then loses the ability to be
 * shielded, and the chosen die is retagged as white.
 */
using UnityEngine;

[System.Serializable]
public class ShieldGreenDice : MonoBehaviour {
	
	public GameObject shieldSpecialFX;
	private float distance;
	
	//GAME CONTROLLER
	public GameObject gameControllerObject;
	public Game_Controller gameControlScript;
	
	public bool canBeShielded;

    public ShieldGreenDice() {
		// Raycast range, in world units, for the click test.
		distance = 100;
	}
	
	public virtual void Start(){
		gameControllerObject = GameObject.Find("GAME_CONTROLLER");
		gameControlScript = (Game_Controller)gameControllerObject.GetComponent("Game_Controller");
		
	}
	
	public virtual void Update(){
	
		if (Input.GetMouseButtonDown(0) && canBeShielded == true){
			Ray stickRay;
			stickRay = Camera.main.ScreenPointToRay (Input.mousePosition);			
			RaycastHit stickHit = new RaycastHit();
			
			if(Physics.Raycast(stickRay, out stickHit, distance)){
				// Only the first collider hit counts, so a die behind another object cannot be
				// clicked through.
				if (stickHit.collider.gameObject == gameObject){ 
					ShieldDice();
				}
			}		
		}
	}
	
	public virtual void ShieldDice(){
		
		gameControlScript.powerUpChoiceText.active = false; //make sure powerup buttons disappear on a dice re-shield
		
            GameObject shield = (GameObject)Instantiate(shieldSpecialFX, this.transform.position + new Vector3(0, 0, 0), this.transform.rotation);
		shield.transform.parent = this.gameObject.transform;
		
		//disable all other green dice abilities to shield so no other green dice can be shielded
		GameObject[] otherGreenDice = GameObject.FindGameObjectsWithTag("GreenDice");
		ShieldGreenDice shieldDiceScript =  null;
		foreach (GameObject go in otherGreenDice) {
			shieldDiceScript = (ShieldGreenDice)go.GetComponent(typeof(ShieldGreenDice));			
			shieldDiceScript.canBeShielded = false;           
		}
		
		// Retagging comes after the loop, so this die is among the green dice found and is
		// disabled as well. Afterwards the GreenDice tag no longer finds it.
		this.gameObject.tag = "WhiteDice";
		
		
		
	}

	public virtual void Main(){
				
	}
}
