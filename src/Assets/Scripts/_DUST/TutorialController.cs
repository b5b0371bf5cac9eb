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
		
		TweenPosition tweener = null;

		if (tutorialnumber == -1){	// what tutorial popup(s) will we open? In this case, tutorial0
			tweener = (TweenPosition)GameObject.Find("TutorialStory").GetComponent("TweenPosition");
			TweenPosition.Begin(GameObject.Find("TutorialStory"), 0.5f, new Vector3(-500, 78.09f, 0));
			tweener = (TweenPosition)GameObject.Find("Tutorial0").GetComponent("TweenPosition");
			TweenPosition.Begin(GameObject.Find("Tutorial0"), 0.5f, new Vector3(0, 78.09f, 0));
		}
		if (tutorialnumber == 0){	
			tweener = (TweenPosition)GameObject.Find("Tutorial0").GetComponent("TweenPosition");
			TweenPosition.Begin(GameObject.Find("Tutorial0"), 0.5f, new Vector3(-500, 78.09f, 0));
			tweener = (TweenPosition)GameObject.Find("Tutorial1").GetComponent("TweenPosition");
			TweenPosition.Begin(GameObject.Find("Tutorial1"), 0.5f, new Vector3(0, 78.09f, 0));
			
		}
		if (tutorialnumber == 1){	
			tweener = (TweenPosition)GameObject.Find("Tutorial1").GetComponent("TweenPosition");
			TweenPosition.Begin(GameObject.Find("Tutorial1"), 0.5f, new Vector3(-500, 78.09f, 0));
			tweener = (TweenPosition)GameObject.Find("Tutorial2").GetComponent("TweenPosition");
			TweenPosition.Begin(GameObject.Find("Tutorial2"), 0.5f, new Vector3(0, 78.09f, 0));
		}
		
		if (tutorialnumber == 2){	
			tweener = (TweenPosition)GameObject.Find("Tutorial2").GetComponent("TweenPosition");
			TweenPosition.Begin(GameObject.Find("Tutorial2"), 0.5f, new Vector3(-500, 78.09f, 0));
			
			tweener = (TweenPosition)GameObject.Find("Tutorial3").GetComponent("TweenPosition");
			TweenPosition.Begin(GameObject.Find("Tutorial3"), 0.5f, new Vector3(0, 78.09f, 0));
		}
		if (tutorialnumber == 3){	
			tweener = (TweenPosition)GameObject.Find("Tutorial3").GetComponent("TweenPosition");
			TweenPosition.Begin(GameObject.Find("Tutorial3"), 0.2f, new Vector3(-500, 78.09f, 0));
			
			
			tweener = (TweenPosition)GameObject.Find("Tutorial4").GetComponent("TweenPosition");
			TweenPosition.Begin(GameObject.Find("Tutorial4"), 0.2f, new Vector3(0, 78.09f, 0));
			
			
			UI2DSprite thisButton = (UI2DSprite) GetComponent("UI2DSprite") as UI2DSprite;
			thisButton.enabled = false;
			yield return new WaitForSeconds(.5f);
			Application.LoadLevelAsync("Level01");
			
		}
		
		tutorialnumber++;
	}
	
	public virtual void Main(){
				
	}
	
}
