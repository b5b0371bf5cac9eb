/// <summary>
/// Keeps a single music player alive across scenes. The first instance renames itself
/// MusicManagerActive and survives scene loads, while later copies destroy themselves. Update
/// restarts playback with the next of six songs, using a rotation stored in PlayerPrefs, whenever
/// the source stops. PlaySong2 starts a fade-out of the current clip followed by a fade-in of
/// song2, driven frame by frame through isFadingOut and track2Playing. At start, the audio
/// preference decides between mute and the default volume.
/// </summary>
[System.Serializable]
public class MusicManager : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip song1;

    public UnityEngine.AudioClip song2;

    public UnityEngine.AudioClip song3;

    public UnityEngine.AudioClip song4;

    public UnityEngine.AudioClip song5;

    public UnityEngine.AudioClip song6;

    /// <summary>
    /// Volume tracked during the fade-out. It starts at 0.4, and fadeOut lowers it toward 0.05 and
    /// writes it to the source.
    /// </summary>
    public float audio1Volume;

    /// <summary>
    /// Volume tracked during the fade-in to song2. It starts at 0 and rises until it reaches 1.
    /// </summary>
    public float audio2Volume;

    /// <summary>
    /// Set when the fade-out hands over to song2. Nothing clears it, so fadeIn keeps being called
    /// every frame afterwards.
    /// </summary>
    public bool track2Playing;

    public bool isFadingOut;

    public MusicManager()
    {
        this.audio1Volume = 0.4F;
    }

    public virtual void Start()
    {
        // The renamed survivor acts as a marker. A copy in a reloaded scene finds it and removes
        // itself, so only the first source keeps playing.
        if (UnityEngine.GameObject.Find("MusicManagerActive") == null)
        {
            ((UnityEngine.AudioSource)this.GetComponent(typeof(UnityEngine.AudioSource))).clip = this.song1;
            ((UnityEngine.AudioSource)this.GetComponent(typeof(UnityEngine.AudioSource))).Play();
            UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
            this.transform.gameObject.name = "MusicManagerActive";
        }
        else
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        // A stored audio value of 0 mutes. Any other value, or a missing key, sets the volume to
        // 0.15.
        if (UnityEngine.PlayerPrefs.GetInt("audio", 1) == 0)
        {
            this.mute();
        }
        else
        {
            this.unmute();
        }
    }

    public virtual void PlayRandomSong()
    {
        // The default of 2 makes song2 the first rotation pick after song1. The stored value then
        // advances 1→2→…→6→1. A value above 6 resets to 1, a value below 1 steps up by one, and
        // neither changes the clip.
        int songToPlay = UnityEngine.PlayerPrefs.GetInt("songToPlay", 2);
        if (songToPlay == 1)
        {
            ((UnityEngine.AudioSource)this.GetComponent(typeof(UnityEngine.AudioSource))).clip = this.song1;
        }
        if (songToPlay == 2)
        {
            ((UnityEngine.AudioSource)this.GetComponent(typeof(UnityEngine.AudioSource))).clip = this.song2;
        }
        if (songToPlay == 3)
        {
            ((UnityEngine.AudioSource)this.GetComponent(typeof(UnityEngine.AudioSource))).clip = this.song3;
        }
        if (songToPlay == 4)
        {
            ((UnityEngine.AudioSource)this.GetComponent(typeof(UnityEngine.AudioSource))).clip = this.song4;
        }
        if (songToPlay == 5)
        {
            ((UnityEngine.AudioSource)this.GetComponent(typeof(UnityEngine.AudioSource))).clip = this.song5;
        }
        if (songToPlay == 6)
        {
            ((UnityEngine.AudioSource)this.GetComponent(typeof(UnityEngine.AudioSource))).clip = this.song6;
        }
        if (songToPlay < 6)
        {
            UnityEngine.PlayerPrefs.SetInt("songToPlay", songToPlay + 1);
        }
        else
        {
            UnityEngine.PlayerPrefs.SetInt("songToPlay", 1);
        }
        ((UnityEngine.AudioSource)this.GetComponent(typeof(UnityEngine.AudioSource))).Play();
    }

    public virtual void Update()
    {
        if (!this.audio.isPlaying)
        {
            this.PlayRandomSong();
        }
        if (this.isFadingOut)
        {
            this.fadeOut();
            // fadeOut stops lowering at 0.05, so this threshold is reached and the switch runs
            // once. Falling from 0.4 at 0.2 per second takes about 1.75 s.
            if (this.audio1Volume <= 0.05F)
            {
                this.audio.clip = this.song2;
                this.audio.Play();
                this.track2Playing = true;
                this.isFadingOut = false;
            }
        }
        // fadeIn adds 0.1 per second, so going from 0 to 1 takes about 10 s.
        if (this.track2Playing)
        {
            this.fadeIn();
        }
    }

    public virtual void PlaySong2()
    {
        this.isFadingOut = true;
    }

    public virtual void fadeIn()
    {
        if (!(this.audio2Volume >= 1))
        {
            this.audio2Volume += 0.1F * UnityEngine.Time.deltaTime;
            this.audio.volume = this.audio2Volume;
        }
    }

    public virtual void fadeOut()
    {
        if (!(this.audio1Volume <= 0.05F))
        {
            this.audio1Volume -= 0.2F * UnityEngine.Time.deltaTime;
            this.audio.volume = this.audio1Volume;
        }
    }

    /// <summary>
    /// mute and unmute set the source volume directly. A running fade later overwrites it with
    /// audio1Volume or audio2Volume.
    /// </summary>
    public virtual void mute()
    {
        this.audio.volume = 0;
    }

    public virtual void unmute()
    {
        this.audio.volume = 0.15F;
    }

    public virtual void Main()
    {
    }
}
