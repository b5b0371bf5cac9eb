[System.Serializable]
public class KillBox : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject gameControllerObj;

    private Game_Controller gameControlScript;

    public KillBox()
    {
    }

    public virtual void Start()
    {
        gameControllerObj = UnityEngine.GameObject.Find("GAME_CONTROLLER");
        gameControlScript = (Game_Controller)gameControllerObj.GetComponent("Game_Controller");
    }

    public virtual void Update()
    {
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
    {
        if (((UnityEngine.Component)other).gameObject.tag == "RedDice")
        {
            ((UnityEngine.Component)gameControlScript).SendMessage("RemoveRedDice");
            yield return new UnityEngine.WaitForSeconds(1F);
            ((UnityEngine.Component)((UnityEngine.Component)other).transform).active = false;
        }
        if (((UnityEngine.Component)other).gameObject.tag == "GreenDice")
        {
            ((UnityEngine.Component)gameControlScript).SendMessage("RemoveGreenDice");
            ((UnityEngine.Component)gameControlScript).SendMessage("LevelLost");
            yield return new UnityEngine.WaitForSeconds(1F);
            ((UnityEngine.Component)((UnityEngine.Component)other).transform).active = false;
        }
        if (((UnityEngine.Component)other).gameObject.tag == "WhiteDice")
        {
            ((UnityEngine.Component)gameControlScript).SendMessage("RemoveWhiteDice");
            yield return new UnityEngine.WaitForSeconds(1F);
            ((UnityEngine.Component)((UnityEngine.Component)other).transform).active = false;
        }
    }

    public virtual void Main()
    {
    }
}
