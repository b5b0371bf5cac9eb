/*
 * A menu variant that toggles the settings and credits panels and moves the play menu away while
 * settings show. It also shows an AdMob interstitial on new game. The new game button only
 * requests an ad. The received-ad event, subscribed only while this component is enabled, then
 * displays it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SettingsButtonControl2 : MonoBehaviour {
	
	public bool settingsWindowOpen =  false;
	public bool isSettingsButtonPressed =  false;
	public bool creditsWindowOpen = 	false;
	public bool isCreditsButtonPressed =  false;
	public TweenPosition settingsTweenObject;
	public TweenPosition creditsTweenObject;
	public TweenPosition creditsListTweener;
	public GameObject settingsButton;
	public GameObject creditsButton;
	public GameObject newGameButton;
	public TweenPosition playMenu;
	
	 public virtual void Start () {
		settingsTweenObject.Play(false);
		creditsTweenObject.Play(false);
		creditsListTweener.Play(false);
	}
	
	 public virtual void Update () {
		CheckInput();
	}
	
	 public virtual void CheckInput(){

		UIEventListener.Get(settingsButton.gameObject).onClick = go => settingsButtonPressed();
		UIEventListener.Get(creditsButton.gameObject).onClick = go => creditsButtonPressed();
		UIEventListener.Get(newGameButton.gameObject).onClick = go => newGameButtonPressed();
		
	}

    //in charge of showing interstitials
    public virtual void receivedInterstitial() {
		
        AdMob.displayInterstital();

    }

    public virtual void OnEnable() {
		
        // Paired with the removal in OnDisable, so a disabled component is not called when an ad
        // arrives.
        AdMob.interstitialReceivedAdEvent += receivedInterstitial;
		
    }
	

    public virtual void OnDisable() {

        AdMob.interstitialReceivedAdEvent -= receivedInterstitial;

    }
	
	public virtual void newGameButtonPressed(){

		AdMob.requestInterstital("YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID", "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID");
		
	}

	public virtual void settingsButtonPressed(){
		
		if (isSettingsButtonPressed == false && settingsWindowOpen == true){
			settingsTweenObject.Play(false);
			isSettingsButtonPressed = true;
			settingsWindowOpen = false;
			// The play menu always moves opposite to the settings panel: closing settings brings
			// it in, and opening settings sends it away.
			playMenu.Play(true);
		}
		else {
			isSettingsButtonPressed = false;
			settingsTweenObject.Play(true);
			settingsWindowOpen = true;
			playMenu.Play(false);
		}
	}

	 public virtual void creditsButtonPressed(){
		
		// Credits toggle on their own and never touch settings or the play menu.
		if (isCreditsButtonPressed == false && creditsWindowOpen == true){
			creditsTweenObject.Play(false);
			creditsListTweener.Play(false);
			isCreditsButtonPressed = true;
			creditsWindowOpen = false;
		}
		else {
			isCreditsButtonPressed = false;
            creditsTweenObject.Play(true);
            creditsListTweener.Play(true);
            creditsWindowOpen = true;
		}
	}
	
	 public virtual IEnumerator CloseCreditsWindow(){
		
		creditsWindowOpen = false;
		creditsTweenObject.Play(false);
		yield return new WaitForSeconds(0.65f);
		// After the 0.65 s wait, the list tween is rewound to its start before it plays backward.
		creditsListTweener.ResetToBeginning();
		creditsListTweener.Play(false);
		
	}

	 public virtual void Main(){
				
	}
	
}
