/*
 * Steps a tutorial through its popups, one per click. tutorialnumber starts at -1, and each click
 * slides the current panel to x -500 and the next one to x 0, then adds one. The step from panel 3
 * uses quicker tweens, disables this button's sprite and loads Level01 half a second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TutorialController : MonoBehaviour {
	
	public int tutorialnumber;
	
	public TutorialController() {
		
		tutorialnumber = -1;
	}
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual IEnumerator OnClick(){
		
		// The counter changes only at the end, so each click runs exactly one branch. For example,
		// the first click sees -1, shows Tutorial0 and leaves the counter at 0.
		if (tutorialnumber == -1){	// what tutorial popup(s) will we open? In this case, tutorial0
			TweenPosition.Begin(GameObject.Find("TutorialStory"), 0.5f, new Vector3(-500, 78.09f, 0));
			TweenPosition.Begin(GameObject.Find("Tutorial0"), 0.5f, new Vector3(0, 78.09f, 0));
		}
		if (tutorialnumber == 0){	
			TweenPosition.Begin(GameObject.Find("Tutorial0"), 0.5f, new Vector3(-500, 78.09f, 0));
			TweenPosition.Begin(GameObject.Find("Tutorial1"), 0.5f, new Vector3(0, 78.09f, 0));
			
		}
		if (tutorialnumber == 1){	
			TweenPosition.Begin(GameObject.Find("Tutorial1"), 0.5f, new Vector3(-500, 78.09f, 0));
			TweenPosition.Begin(GameObject.Find("Tutorial2"), 0.5f, new Vector3(0, 78.09f, 0));
		}
		
		if (tutorialnumber == 2){	
			TweenPosition.Begin(GameObject.Find("Tutorial2"), 0.5f, new Vector3(-500, 78.09f, 0));
			
			TweenPosition.Begin(GameObject.Find("Tutorial3"), 0.5f, new Vector3(0, 78.09f, 0));
		}
		if (tutorialnumber == 3){	
			TweenPosition.Begin(GameObject.Find("Tutorial3"), 0.2f, new Vector3(-500, 78.09f, 0));
			
			
			TweenPosition.Begin(GameObject.Find("Tutorial4"), 0.2f, new Vector3(0, 78.09f, 0));
			
			
			UI2DSprite thisButton = GetComponent("UI2DSprite") as UI2DSprite;
			thisButton.enabled = false;
			yield return new WaitForSeconds(.5f);
			Application.LoadLevelAsync("Level01");
			
		}
		
		// On the last step this runs after the wait. The counter then reaches 4, which no branch
		// matches, so later clicks move no panel.
		tutorialnumber++;
	}
	
	public virtual void Main(){
				
	}
	
}
