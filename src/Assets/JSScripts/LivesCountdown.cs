/// <summary>
/// Shows on its UILabel the time until the next life is due, recomputed every frame. It reads
/// timestampWhenLastLiveAdded, which RegenerateLives stores, and never writes it back.
/// </summary>
[System.Serializable]
public class LivesCountdown : UnityEngine.MonoBehaviour
{
    private int timestampWhenLastLiveAdded;

    public LivesCountdown()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.timestampWhenLastLiveAdded = UnityEngine.PlayerPrefs.GetInt("timestampWhenLastLiveAdded", 0);
        // This epoch must match the one in RegenerateLives, since both count seconds from it.
        System.DateTime epoch = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        int now = (int)(System.DateTime.UtcNow - epoch).TotalSeconds;
        int secondsLeft = now - this.timestampWhenLastLiveAdded;
        // secondsLeft becomes 300 minus the elapsed seconds. At 70 s after the last life it is
        // 230, shown as 3:50. At exactly 300 s the label shows 0:00, and after that it shows
        // "Ready!".
        secondsLeft = 300 + (secondsLeft * -1);
        if (secondsLeft < 0)
        {
            UILabel readyLabel = (UILabel)this.GetComponent("UILabel");
            readyLabel.text = "Ready!";
        }
        else
        {
            int totalSeconds = UnityEngine.Mathf.CeilToInt(secondsLeft);
            int seconds = totalSeconds % 60;
            int minutes = totalSeconds / 60;
            string countdownText = string.Format("{0:0}:{1:00}", minutes, seconds);
            UILabel countdownLabel = (UILabel)this.GetComponent("UILabel");
            countdownLabel.text = countdownText;
        }
    }

    public virtual void Main()
    {
    }
}
