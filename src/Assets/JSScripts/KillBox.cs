/// <summary>
/// A trigger volume that reacts to dice entering it. It checks the die's tag, tells the
/// Game_Controller on GAME_CONTROLLER which colour was lost, waits one second and then deactivates
/// the die. A green die also sends LevelLost. Start must have found the controller before any
/// trigger fires, because every branch uses gameControlScript.
/// </summary>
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

    /// <summary>
    /// Returning IEnumerator makes Unity run this handler as a coroutine, so the one-second delay
    /// keeps the die visible after the message is sent. An object has exactly one tag, so at most
    /// one branch runs per collider.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.gameObject.tag == "RedDice")
        {
            gameControlScript.SendMessage("RemoveRedDice");
            yield return new UnityEngine.WaitForSeconds(1F);
            other.transform.active = false;
        }
        if (other.gameObject.tag == "GreenDice")
        {
            gameControlScript.SendMessage("RemoveGreenDice");
            gameControlScript.SendMessage("LevelLost");
            yield return new UnityEngine.WaitForSeconds(1F);
            other.transform.active = false;
        }
        if (other.gameObject.tag == "WhiteDice")
        {
            gameControlScript.SendMessage("RemoveWhiteDice");
            yield return new UnityEngine.WaitForSeconds(1F);
            other.transform.active = false;
        }
    }

    public virtual void Main()
    {
    }
}
