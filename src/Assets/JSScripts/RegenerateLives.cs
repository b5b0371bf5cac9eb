/// <summary>
/// Runs a check every two seconds that survives scene loads. Each check tops up PlayerLives to a
/// cap of 10, granting one life for each full 300 seconds since timestampWhenLastLiveAdded. After a
/// grant it moves that timestamp to now. If a GAME_CONTROLLER exists, it also sends UpdateLives so
/// the controller can refresh.
/// </summary>
[System.Serializable]
public class RegenerateLives : UnityEngine.MonoBehaviour
{
    public int timestamp;

    public RegenerateLives()
    {
    }

    public virtual void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
        // The first check runs immediately and then every 2 seconds. DontDestroyOnLoad keeps the
        // schedule running across scenes.
        this.InvokeRepeating("CheckLives", 0F, 2F);
    }

    public virtual void CheckLives()
    {
        System.DateTime epoch = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        this.timestamp = (int)(System.DateTime.UtcNow - epoch).TotalSeconds;
        // A missing key counts as full lives, so nothing is granted until some other code stores a
        // lower value.
        int lives = UnityEngine.PlayerPrefs.GetInt("PlayerLives", 10);
        if (lives < 10)
        {
            int lastAdded = UnityEngine.PlayerPrefs.GetInt("timestampWhenLastLiveAdded", 0);
            UnityEngine.Debug.Log("Checking lives... player has " + lives + " lives... Last added " + (this.timestamp - lastAdded) + " sec ago");
            // A stored time that is now or later grants nothing.
            if (lastAdded < this.timestamp)
            {
                int elapsed = this.timestamp - lastAdded;
                // Nothing is granted until more than 300 s have passed. For example, 750 s leaves
                // a remainder of 150 and grants 2 lives; a player with 9 lives is capped at 10.
                if (elapsed > 300)
                {
                    int remainder = elapsed % 300;
                    int livesToAdd = (elapsed - remainder) / 300;
                    UnityEngine.Debug.Log("We need to add Lives: " + livesToAdd);
                    int missingLives = 10 - lives;
                    if (livesToAdd >= missingLives)
                    {
                        UnityEngine.PlayerPrefs.SetInt("PlayerLives", 10);
                        UnityEngine.Debug.Log("Lives are now full");
                    }
                    else
                    {
                        UnityEngine.PlayerPrefs.SetInt("PlayerLives", lives + livesToAdd);
                        UnityEngine.Debug.Log("Added " + livesToAdd + " lives, for a total of " + (lives + livesToAdd));
                    }
                    // The timestamp jumps to now instead of advancing by the granted periods, so
                    // the leftover seconds (150 in the example) are dropped.
                    UnityEngine.PlayerPrefs.SetInt("timestampWhenLastLiveAdded", this.timestamp);
                    if (UnityEngine.GameObject.Find("GAME_CONTROLLER") != null)
                    {
                        UnityEngine.GameObject.Find("GAME_CONTROLLER").SendMessage("UpdateLives");
                    }
                }
            }
        }
        else
        {
            UnityEngine.Debug.Log("Checked lives - already full at 10");
        }
    }

    public virtual void Main()
    {
    }
}
