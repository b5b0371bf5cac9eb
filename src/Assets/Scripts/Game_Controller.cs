/*
 * Counts the tagged dice once, at Start, and the Remove methods count them down. Removing the last
 * red die before any loss raises MaxLevelReached to the next level and returns to LevelSelection.
 * LevelLost takes one life and reloads the level. The Rotate methods set the speed at which Update
 * turns the main camera.
 */
using UnityEngine;

//the rules of a level: the dice on the table, winning and losing, turning the view, lives and sounds
[System.Serializable]
public class Game_Controller : MonoBehaviour {
	
	public UILabel powerUpChoiceText;
	public UILabel livesLabel;
	public AudioClip[] sounds;
	public float rotationSpeed = 45;
	
	private int redDiceLeft;
	private int greenDiceLeft;
	private int whiteDiceLeft;
	private bool levelLost = false;
	private float rotation = 0;
	
	public virtual void Start(){
		redDiceLeft = GameObject.FindGameObjectsWithTag("RedDice").Length;
		greenDiceLeft = GameObject.FindGameObjectsWithTag("GreenDice").Length;
		whiteDiceLeft = GameObject.FindGameObjectsWithTag("WhiteDice").Length;
		UpdateLives();
	}
	
	public virtual void Update(){
		// Rotation is in degrees per second: at 45 and a 0.1 s frame, the camera turns 4.5 degrees
		// per Update.
		Camera.main.transform.Rotate(0, 0, rotation * Time.deltaTime);
	}
	
	public virtual void RemoveRedDice(){
		redDiceLeft--;
		if (redDiceLeft <= 0 && levelLost == false){ //level won
			// From "Level07" this gives 8; from "Level100" it gives 101, which is capped to 100.
			int nextLevel = Mathf.Min(int.Parse(Application.loadedLevelName.Substring("Level".Length)) + 1, 100);
			if (nextLevel > PlayerPrefs.GetInt("MaxLevelReached", 1)){
				PlayerPrefs.SetInt("MaxLevelReached", nextLevel);
			}
			Application.LoadLevel("LevelSelection");
		}
	}
	
	public virtual void RemoveGreenDice(){
		greenDiceLeft--;
	}
	
	public virtual void RemoveWhiteDice(){
		whiteDiceLeft--;
	}
	
	public virtual void LevelLost(){
		// Only the first loss in a load counts, since a reload builds a fresh controller with
		// levelLost false.
		if (levelLost == true){
			return;
		}
		levelLost = true;
		int lives = PlayerPrefs.GetInt("PlayerLives", 10);
		if (lives == 10){ //lives start coming back from this loss
			System.DateTime epoch = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
			PlayerPrefs.SetInt("timestampWhenLastLiveAdded", (int)(System.DateTime.UtcNow - epoch).TotalSeconds);
		}
		PlayerPrefs.SetInt("PlayerLives", lives - 1);
		UpdateLives();
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public virtual void RotateLeft(){
		rotation = rotationSpeed;
	}
	
	public virtual void RotateRight(){
		rotation = -rotationSpeed;
	}
	
	public virtual void StopRotating(){
		rotation = 0;
	}
	
	public virtual void UpdateLives(){
		livesLabel.text = PlayerPrefs.GetInt("PlayerLives", 10).ToString();
	}
	
	public virtual void PlaySound(string soundName){
		// A soundFXSetting of 0 mutes all sounds; a missing key counts as on.
		if (PlayerPrefs.GetInt("soundFXSetting", 1) == 0){
			return;
		}
		foreach (AudioClip sound in sounds){
			if (sound.name == soundName){
				GetComponent<AudioSource>().PlayOneShot(sound);
			}
		}
	}

	public virtual void Main(){
				
	}
}
