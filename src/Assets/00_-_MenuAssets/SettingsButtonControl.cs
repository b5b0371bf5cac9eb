/*
 * Drives the main menu's settings and credits panels and saves the sound-effects and music
 * switches. Start plays every panel tween backward, then reads the saved 0/1 settings from
 * PlayerPrefs and applies them to the toggles and to audio sources found by name. Update rebinds
 * the button click handlers each frame and handles Escape, which closes credits, then settings,
 * and otherwise quits. The open/pressed flags are shared by the click handlers and the Escape
 * path, so a change to one path must keep the other's flag updates in step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SettingsButtonControl : MonoBehaviour {
	
	public bool settingsWindowOpen =  false;
	public bool isSettingsButtonPressed =  false;
	public bool creditsWindowOpen = 	false;
	public bool isCreditsButtonPressed =  false;
	public TweenPosition settingsTweenObject;
	public TweenPosition creditsTweenObject;
	public TweenPosition creditsListTweener;
	public GameObject settingsButton;
	public GameObject creditsButton;
	public UIToggle musicToggle;
	public UIToggle sfxToggle;	
	public bool isSoundFXOn;
	public bool isMusicOn;
	
	
	//SAVED SETTINGS
	
	private int soundOnOrOff = 1;
	/// <summary>
	/// Cached copies of the saved settings, where 1 means on. 1 is also the default when no key has
	/// been saved yet.
	/// </summary>
	private int musicOnOrOff = 1;
	
	private GameObject creditsCharacter;
	
	public virtual void Awake(){
			// Looked up once here so the credits branches can hide and show it.
			creditsCharacter = GameObject.Find("Morgan");
	}
	
	public virtual void Start () {
		settingsTweenObject.Play(false);
		creditsTweenObject.Play(false);
		creditsListTweener.Play(false);
		CheckSavedData();
			
	}
	
	public virtual void CheckSavedData(){
		soundOnOrOff = PlayerPrefs.GetInt("soundFXSetting", 1); //should only equal 1 or 0
		musicOnOrOff = PlayerPrefs.GetInt("musicSetting", 1);
		
		Debug.Log("SFX: "+soundOnOrOff+" ... Music: "+musicOnOrOff);
		// Runs after both reads so the toggles reflect the stored values.
		CheckOnOffIntegers();
		
	}
	
	/// <summary>
	/// Only an exact 0 or 1 has any effect; any other stored number leaves the flags and toggles
	/// untouched. The on branches only set the flag and toggle and do not re-enable the audio
	/// sources, so those keep whatever state the scene gives them.
	/// </summary>
	public virtual void CheckOnOffIntegers(){
		
		//SOUND FX CHECK
		if(soundOnOrOff == 1){ //if it is on
			isSoundFXOn = true;
			sfxToggle.value = true;
		}
		
		if(soundOnOrOff == 0){ //if it is off

			isSoundFXOn = false;
			sfxToggle.value = false;
			GameObject.Find("SOUND_MANAGER").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("VOICEOVERS").GetComponent<AudioSource>().enabled = false;
		}
		
		//MUSIC CHECK
		if(musicOnOrOff == 1){ //if it is on
			isMusicOn = true;
			musicToggle.value = true;
		}
		
		if(musicOnOrOff == 0){ //if it is off

			isMusicOn = false;
			musicToggle.value = false;
			GameObject.Find("MusicManagerActive").GetComponent<AudioSource>().enabled = false;
		}
		
		
	}
	
	public virtual void Update () {
		
		CheckInput();
		
		// Escape closes one layer at a time: credits first, then settings. It quits only when both
		// are closed.
		if (Input.GetKeyDown(KeyCode.Escape)){
			
			if (creditsWindowOpen == true){
				creditsWindowOpen = false;
				settingsWindowOpen = false;
				StartCoroutine(CloseCreditsWindow());
			}
			
			else if ( settingsWindowOpen == true ){
				settingsTweenObject.Play(false);
				isSettingsButtonPressed = true;
				settingsWindowOpen = false;
				
			}
			else {
				Application.Quit();
			}

		}
	}
	
	public virtual void CheckInput(){

		// onClick is assigned with = rather than added to, so each frame replaces the previous
		// handler and one click calls its method once.
		UIEventListener.Get(settingsButton.gameObject).onClick = go => settingsButtonPressed();
		UIEventListener.Get(creditsButton.gameObject).onClick = go => creditsButtonPressed();
		UIEventListener.Get(musicToggle.gameObject).onClick = go => setMusic();
		UIEventListener.Get(sfxToggle.gameObject).onClick = go => setSoundFX();
		
	}

	
	
	public virtual void setMusic(){
		if(musicToggle.value == true){
			isMusicOn = true;
			musicOnOrOff = 1;
			PlayerPrefs.SetInt("musicSetting", musicOnOrOff);
			// Enabling the source does not restart it, so Play is called to resume the music.
			GameObject.Find("MusicManagerActive").GetComponent<AudioSource>().enabled = true;
			GameObject.Find("MusicManagerActive").GetComponent<AudioSource>().Play();
		}
		
		else if (musicToggle.value == false){
			isMusicOn = false;
			musicOnOrOff = 0;
			PlayerPrefs.SetInt("musicSetting", musicOnOrOff);
			GameObject.Find("MusicManagerActive").GetComponent<AudioSource>().enabled = false;
		}
	}
	
	public virtual void setSoundFX(){
		
		if(sfxToggle.value == true){
			isSoundFXOn = true;
			soundOnOrOff = 1; //needs to be 1 for playerprefs to know what's going on with the game
			PlayerPrefs.SetInt("soundFXSetting", soundOnOrOff);
			GameObject.Find("SOUND_MANAGER").GetComponent<AudioSource>().enabled = true;
			GameObject.Find("VOICEOVERS").GetComponent<AudioSource>().enabled = true;
		}
		
		else if (sfxToggle.value == false){		
			isSoundFXOn = false;
			soundOnOrOff = 0; //needs to be 0 for playerprefs to know what's going on with the game
			PlayerPrefs.SetInt("soundFXSetting", soundOnOrOff);
			GameObject.Find("SOUND_MANAGER").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("VOICEOVERS").GetComponent<AudioSource>().enabled = false;
		}
		
		
		
	}
	
public virtual void settingsButtonPressed(){
		
		// There are three cases. If settings is open, it slides back out. If credits is open,
		// credits closes through the coroutine. Otherwise settings slides in.
		// isSettingsButtonPressed is true after a close and false after an open.
		if (isSettingsButtonPressed == false && settingsWindowOpen == true){
			settingsTweenObject.Play(false);
			isSettingsButtonPressed = true;
			settingsWindowOpen = false;
		}
			else if (creditsWindowOpen == true){
				creditsWindowOpen = false;
				settingsWindowOpen = false;
				StartCoroutine(CloseCreditsWindow());
			}
		else {
			isSettingsButtonPressed = false;
			settingsTweenObject.Play(true);
			settingsWindowOpen = true;
			creditsWindowOpen = false;
		}
}

public virtual void creditsButtonPressed(){
		
		// Closing credits here slides settings back in and shows the credits character again.
		// Opening credits does the reverse, hiding both settings and the character.
		if (isCreditsButtonPressed == false && creditsWindowOpen == true){
			creditsTweenObject.Play(false);
			creditsListTweener.Play(false);
			isCreditsButtonPressed = true;
			creditsWindowOpen = false;
			
			settingsTweenObject.Play(true);
			settingsWindowOpen = true;		
			creditsCharacter.active = true;
		}
		else {
			isCreditsButtonPressed = false;
			creditsTweenObject.Play(true);
			creditsListTweener.Play(true);
			creditsWindowOpen = true;
			settingsTweenObject.Play(false);
			settingsWindowOpen = false;
			creditsCharacter.active = false;
		}
}

public virtual void Main(){
			
}
	
public virtual IEnumerator CloseCreditsWindow(){
	
	creditsWindowOpen = false;
	creditsTweenObject.Play(false);
	// The list tween and the character wait 0.65 s after the credits panel starts sliding out.
	// Escape and the settings button close credits through here, which leaves settings closed,
	// unlike closing through the credits button.
	yield return new WaitForSeconds(0.65f);
	creditsListTweener.Play(false);
	creditsCharacter.active = true;
	
}

}
