/// <summary>
/// Lets the player tap a red die to destroy it while canBeRemoved is set. A mouse click is raycast
/// from the main camera, and if it hits this object, RemoveDice plays an explosion effect and
/// sound. It then clears removal on every red die, tells Game_Controller a red die was removed and
/// destroys this die. One tap therefore uses up the removal for all red dice until the flag is set
/// again from elsewhere.
/// </summary>
[System.Serializable]
public class RemoveRedDie : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject explodeFX;

    /// <summary>
    /// Maximum length of the click raycast. Objects farther than 100 units from the camera cannot
    /// be picked.
    /// </summary>
    private float distance;

    public UnityEngine.GameObject gameControllerObject;

    public Game_Controller gameControlScript;

    /// <summary>
    /// Set from outside this file. RemoveDice clears it on every red die.
    /// </summary>
    public bool canBeRemoved;

    private UnityEngine.GameObject sfxManager;

    public RemoveRedDie()
    {
        this.distance = 100F;
    }

    public virtual void Start()
    {
        gameControllerObject = UnityEngine.GameObject.Find("GAME_CONTROLLER");
        gameControlScript = (Game_Controller)gameControllerObject.GetComponent("Game_Controller");
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.canBeRemoved)
        {
            UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
            UnityEngine.RaycastHit hit;
            if (UnityEngine.Physics.Raycast(ray, out hit, this.distance))
            {
                // Raycast reports only the nearest hit, so a die behind another collider cannot be
                // picked.
                if (hit.collider.gameObject == this.gameObject)
                {
                    this.RemoveDice();
                }
            }
        }
    }

    public virtual void RemoveDice()
    {
        gameControlScript.powerUpChoiceText.active = false;
        UnityEngine.Object.Instantiate(this.explodeFX, this.transform.position + new UnityEngine.Vector3(0, 0, 0), this.transform.rotation);
        // The sound goes to SOUND_MANAGER when it exists. Otherwise the game controller receives
        // PlaySound.
        if (UnityEngine.GameObject.Find("SOUND_MANAGER") != null)
        {
            this.sfxManager = UnityEngine.GameObject.Find("SOUND_MANAGER");
        }
        else
        {
            this.sfxManager = UnityEngine.GameObject.Find("GAME_CONTROLLER");
        }
        this.sfxManager.SendMessage("PlaySound", "reddieexplode");
        // Every object tagged RedDice must carry RemoveRedDie, because the component lookup result
        // is used directly.
        UnityEngine.GameObject[] redDice = UnityEngine.GameObject.FindGameObjectsWithTag("RedDice");
        RemoveRedDie redDieScript = null;
        int index = 0;
        for (int count = redDice.Length; index < count; index++)
        {
            redDieScript = (RemoveRedDie)redDice[index].GetComponent(typeof(RemoveRedDie));
            redDieScript.canBeRemoved = false;
        }
        gameControlScript.SendMessage("RemoveRedDice");
        // SendMessage has already run synchronously. Destroy then removes the die at the end of
        // the frame.
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
