/*
 * Spawn points that each create one die when the scene loads and draw a cube coloured by dice type
 * in the editor. Awake finds the container and game controller by name, then passes the point's
 * diceType to checkDiceType. That method instantiates the matching prefab at the point and zeroes
 * its motion. It then optionally frees its constraints, parents it under the container, and sets
 * its constant force from fallType and fallingIntensity. The enums supply the choices shown in the
 * inspector.
 */
using UnityEngine;

//determines what gamepieces use this spawn point
[System.Serializable]
public enum DiceType{

	Red, //Tier 2
	Green, //Tier 3
	White, //Tier 1
	RedTimed, //Tier 2 - destroyed after set amount of time
	None

}

[System.Serializable]
public enum FaceType{

	Mischievous,
	Bloodshot,
	Panic,
	Happy,
	HappyBlink,
	None,
	Panic2,
	TongueOut

}

//determines whether the dice fall left, right, or don't fall at all
[System.Serializable]
public enum FallingType{

	Left, 
	Right,
	None

}

[System.Serializable]
public class SpawnPoints : MonoBehaviour {
	
	private GameObject gameControlObject;
	private Game_Controller gameControlScript;
	private GameObject gamePieceContainer;
	public GameObject whitePrefab;
	public GameObject redPrefab;
	public GameObject greenPrefab;
	public GameObject timedRedPrefab;	
	public bool allowMovementOnZ;
	public DiceType diceType;
	public FallingType fallType;
	/// <summary>
	/// Size of the z torque a falling die gets. Its sign follows the fall direction, and it is not
	/// used when fallType is None.
	/// </summary>
	public float fallingIntensity;
	
	public virtual void Awake(){	
		//set up our spawn points with the type of dice that goes on that point
		gamePieceContainer = GameObject.Find("GAMEOBJECT_CONTAINER");
		gameControlObject = GameObject.Find("GAME_CONTROLLER");
		gameControlScript = (Game_Controller)gameControlObject.GetComponent("Game_Controller");
		
		// Runs in Awake, so the dice exist before Start runs on the scene's objects.
		checkDiceType(diceType);
	}
	
	/// <summary>
	/// The parameter shares the field's name, and Awake passes the field, so the inspector value
	/// picks the case. Each dice case repeats the same steps with a different prefab, so any change
	/// to the spawn steps must be made in all four.
	/// </summary>
	public virtual void checkDiceType(DiceType diceType){
		
		switch (diceType){
			
			case DiceType.Red:{ //RED DICE
				
					GameObject red =  (GameObject)Instantiate(redPrefab, transform.position - new Vector3(0, 0,0), transform.rotation);					
					// Zeroing both velocities clears any motion on the new rigidbody, leaving only
					// the constant force below to move it.
					red.rigidbody.velocity = Vector3.zero;
					red.rigidbody.angularVelocity = Vector3.zero;
				
					// When unset, the prefab's own rigidbody constraints stay as they are; when
					// set, every constraint is removed.
					if (allowMovementOnZ){
						red.rigidbody.constraints = RigidbodyConstraints.None;	
					}
				
					//set up parents
					red.transform.parent = gamePieceContainer.transform; //parent the gamepiece under a container					
				
					//set up movements
					if (fallType == FallingType.Left){
						red.rigidbody.constantForce.force = Vector3.right * -10;
						red.rigidbody.constantForce.relativeTorque = new Vector3(0,0,fallingIntensity);
					}
				
					if (fallType == FallingType.Right){
						red.rigidbody.constantForce.force = Vector3.right * 10;
						red.rigidbody.constantForce.relativeTorque = new Vector3(0,0, -fallingIntensity);
					}
				
					// None clears any force and torque the prefab's ConstantForce carries, so the
					// die gets no push or spin from it.
					if (fallType == FallingType.None){
						red.rigidbody.constantForce.force = Vector3.zero;
						red.rigidbody.constantForce.relativeTorque = Vector3.zero;
					}
					
					break;
				}
			
			case DiceType.Green:{ //GREEN DICE
				
					GameObject green =  (GameObject)Instantiate(greenPrefab, transform.position - new Vector3(0, 0,0), transform.rotation);					
					green.transform.parent = gamePieceContainer.transform; //parent the gamepiece under a container
					green.rigidbody.velocity = Vector3.zero;
					green.rigidbody.angularVelocity = Vector3.zero;
				
					if (allowMovementOnZ){
						green.rigidbody.constraints = RigidbodyConstraints.None;	
					}
				
					if (fallType == FallingType.Left){
						green.rigidbody.constantForce.force = Vector3.right * -10;
						green.rigidbody.constantForce.relativeTorque = new Vector3(0,0,fallingIntensity);
					}
				
					if (fallType == FallingType.Right){
						green.rigidbody.constantForce.force = Vector3.right * 10;
						green.rigidbody.constantForce.relativeTorque = new Vector3(0,0, -fallingIntensity);
					}
				
				if (fallType == FallingType.None){
						green.rigidbody.constantForce.force = Vector3.zero;
						green.rigidbody.constantForce.relativeTorque = Vector3.zero;
				}
				
					break;
				}
			
			
			
			case DiceType.White:{ //WHITE DICE
				
					GameObject white =  (GameObject)Instantiate(whitePrefab, transform.position - new Vector3(0, 0,0), transform.rotation);
					white.transform.parent = gamePieceContainer.transform; //parent the gamepiece under a container
					white.rigidbody.velocity = Vector3.zero;
					white.rigidbody.angularVelocity = Vector3.zero;
				
					if (allowMovementOnZ){
						white.rigidbody.constraints = RigidbodyConstraints.None;	
					}
				
					if (fallType == FallingType.Left){
						white.rigidbody.constantForce.force = Vector3.right * -10;
						white.rigidbody.constantForce.relativeTorque = new Vector3(0,0, fallingIntensity);
					}
				
					if (fallType == FallingType.Right){
						white.rigidbody.constantForce.force = Vector3.right * 10;
						white.rigidbody.constantForce.relativeTorque = new Vector3(0,0, -fallingIntensity);
					
					}
				
				if (fallType == FallingType.None){
						white.rigidbody.constantForce.force = Vector3.zero;
						white.rigidbody.constantForce.relativeTorque = Vector3.zero;
				}
				
					break;
				}
			
			case DiceType.RedTimed:{ //RED TIMED DICE
				
					GameObject timedRed =  (GameObject)Instantiate(timedRedPrefab, transform.position - new Vector3(0, 0,0), transform.rotation);					
					timedRed.transform.parent = gamePieceContainer.transform; //parent the gamepiece under a container
					timedRed.rigidbody.velocity = Vector3.zero;
					timedRed.rigidbody.angularVelocity = Vector3.zero;
				
					if (allowMovementOnZ){
						timedRed.rigidbody.constraints = RigidbodyConstraints.None;	
					}
				
					if (fallType == FallingType.Left){
						timedRed.rigidbody.constantForce.force = Vector3.right * -10;
						timedRed.rigidbody.constantForce.relativeTorque = new Vector3(0,0,fallingIntensity);
					}
				
					if (fallType == FallingType.Right){
						timedRed.rigidbody.constantForce.force = Vector3.right * 10;
						timedRed.rigidbody.constantForce.relativeTorque = new Vector3(0,0, -fallingIntensity);
					}
				
				if (fallType == FallingType.None){
						timedRed.rigidbody.constantForce.force = Vector3.zero;
						timedRed.rigidbody.constantForce.relativeTorque = Vector3.zero;
				}
				
					break;
				}
			
			// A None point spawns nothing and only marks a spot in the editor.
			case DiceType.None:{ //NONE
				
					break;
				}
				
			default:
				break;
			
		}
		
	}
	
	
	//This is how you can draw any kind of gizmos on your "sketch" in the unity editor
	public virtual void OnDrawGizmos(){
		

		// A faint grey cube is drawn for every point, so None points stay visible. The typed cases
		// then draw a stronger coloured cube over it.
		Gizmos.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		Gizmos.DrawCube(transform.position, new Vector3(1, 1, 1));

		switch (diceType){
		case DiceType.Red: {
						Gizmos.color = new Color(1, 0, 0, 0.7f);
						Gizmos.DrawCube(transform.position, new Vector3(1, 1, 1));
						break;
					}
		
		// Timed red is drawn magenta to tell it apart from plain red.
		case DiceType.RedTimed: {
						Gizmos.color = new Color(1, 0, 1, 0.7f);
						Gizmos.DrawCube(transform.position, new Vector3(1, 1, 1));
						break;
					}
		
		case DiceType.Green: {
						Gizmos.color = new Color(0, 1, 0, 0.7f);
						Gizmos.DrawCube(transform.position, new Vector3(1, 1, 1));
						break;
					}
		
		case DiceType.White: {
						Gizmos.color = new Color(1, 1, 1, 0.7f);
						Gizmos.DrawCube(transform.position, new Vector3(1, 1, 1));
						break;
					}
		
		case DiceType.None: {
						break;
					}
		
					default:
									break;
		
		}
		
	}

	public virtual void Main(){
				
	}
	
}
