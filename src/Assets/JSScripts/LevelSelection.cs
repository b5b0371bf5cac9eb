/// <summary>
/// Drives the level-selection scene. On start it switches the music, shows a banner unless ads were
/// removed, and centres the camera on the highest level reached. For a player with a stored
/// Facebook ID, it sends progress to the game server and places up to five friend portraits with
/// their levels. Update maps the Escape key to the main menu, and OnSubmit loads a scene named from
/// a typed level number. Progress, login and ad state all come from PlayerPrefs keys written
/// elsewhere.
/// </summary>
[System.Serializable]
public class LevelSelection : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Prefab cloned once for each valid friend entry. It must carry an FBProfilePic component,
    /// because Start uses the cast result directly to set the ID and start LoadPic.
    /// </summary>
    public UnityEngine.GameObject FbPicObject;

    /// <summary>
    /// Destroyed in Start once a stored Facebook ID shows the player is already connected.
    /// </summary>
    public UnityEngine.GameObject ConnectButton;

    /// <summary>
    /// The five friend labels match the picture slots from left to right: Friend1 sits at x -678
    /// and Friend5 at x 692.1.
    /// </summary>
    public UILabel Friend1Level;

    public UILabel Friend2Level;

    public UILabel Friend3Level;

    public UILabel Friend4Level;

    public UILabel Friend5Level;

    /// <summary>
    /// Gets the text "Play with Friends" only when no Facebook ID is stored.
    /// </summary>
    public UILabel FriendsPlaying;

    public LevelSelection()
    {
    }

    /// <summary>
    /// Start removes the same dialog for players below level 100, so this only matters for players
    /// who still see it.
    /// </summary>
    public virtual void CloseLevelsCompletedDialog()
    {
        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("LevelsCompleted"));
    }

    public virtual void OnDisable()
    {
    }

    public System.Collections.IEnumerator Start()
    {
        // MusicManager renames its surviving instance MusicManagerActive. PlaySong2 starts its
        // fade from the current clip to song2.
        if (UnityEngine.GameObject.Find("MusicManagerActive") != null)
        {
            UnityEngine.GameObject.Find("MusicManagerActive").SendMessage("PlaySong2");
        }
        GoogleAnalytics.LogScreen(string.Empty);
        // A missing key counts as "false" and shows the banner. Any other stored string suppresses
        // it.
        if (UnityEngine.PlayerPrefs.GetString("RemovedAds", "false") == "false")
        {
            AdMob.createBanner("YOUR_ADMOB_BANNER_UNIT_ID_1", "YOUR_ADMOB_BANNER_UNIT_ID_2", AdMobBanner.Smart_Banner, AdMobLocation.Bottom_Center);
        }
        UnityEngine.Debug.Log("FB User ID: " + UnityEngine.PlayerPrefs.GetString("facebookUserId", "none"));
        UnityEngine.Debug.Log("Level reached: " + UnityEngine.PlayerPrefs.GetInt("MaxLevelReached", 1));
        // The levels-completed dialog stays only for players at level 100 or above.
        if (UnityEngine.PlayerPrefs.GetInt("MaxLevelReached", 1) < 100)
        {
            UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("LevelsCompleted"));
        }
        // For levels 1 to 5, the camera stays where the scene placed it.
        if (UnityEngine.PlayerPrefs.GetInt("MaxLevelReached", 1) > 5)
        {
            int maxLevel = UnityEngine.PlayerPrefs.GetInt("MaxLevelReached", 1);
            string levelNumber = string.Empty;
            // Button names use at least two digits. Level 7 becomes Level07Button and level 42
            // stays Level42Button.
            if (maxLevel < 10)
            {
                levelNumber = maxLevel.ToString();
                levelNumber = "0" + levelNumber;
            }
            else
            {
                levelNumber = maxLevel.ToString();
            }
            string buttonName = "Level" + levelNumber + "Button";
            // Find returns null when no object has that name. The next lines therefore need a
            // button for every reachable level above 5.
            UnityEngine.GameObject levelButton = UnityEngine.GameObject.Find(buttonName);
            UnityEngine.Transform cameraTransform = UnityEngine.GameObject.Find("Camera").transform;
            // Moving the camera onto the button and then forcing its local depth frames that
            // button. The four checks below clamp local x to -653..1213 and local y to -23..446; a
            // local x of -700, for example, becomes -653.
            cameraTransform.position = levelButton.transform.position;
            UnityEngine.Vector3 cameraPosition = cameraTransform.localPosition;
            cameraPosition.z = -675.57F;
            cameraTransform.localPosition = cameraPosition;
            if (!(cameraTransform.localPosition.x > -654))
            {
                cameraTransform.localPosition = new UnityEngine.Vector3(-653, cameraTransform.localPosition.y, cameraTransform.localPosition.z);
            }
            if (!(cameraTransform.localPosition.x < 1214))
            {
                cameraTransform.localPosition = new UnityEngine.Vector3(1213, cameraTransform.localPosition.y, cameraTransform.localPosition.z);
            }
            if (!(cameraTransform.localPosition.y > -24))
            {
                cameraTransform.localPosition = new UnityEngine.Vector3(cameraTransform.localPosition.x, -23, cameraTransform.localPosition.z);
            }
            if (!(cameraTransform.localPosition.y < 447))
            {
                cameraTransform.localPosition = new UnityEngine.Vector3(cameraTransform.localPosition.x, 446, cameraTransform.localPosition.z);
            }
        }
        // The branch depends only on whether an ID is stored, not on a live Facebook session.
        if (UnityEngine.PlayerPrefs.GetString("facebookUserId", "none") != "none")
        {
            UnityEngine.Debug.Log("we're logged into FB - let's get the friend data");
            UnityEngine.Object.Destroy(this.ConnectButton);
            // The progress update is started but never yielded on. Only the friends request below
            // is awaited.
            UnityEngine.WWW updateRequest = new UnityEngine.WWW("https://game-server.example/panicinvegas/updatefbdata.php?accessToken=" + UnityEngine.WWW.EscapeURL(UnityEngine.PlayerPrefs.GetString("facebookAccessToken", string.Empty)) + "&uid=" + UnityEngine.WWW.EscapeURL(UnityEngine.PlayerPrefs.GetString("facebookUserId")) + "&levelreached=" + UnityEngine.PlayerPrefs.GetInt("MaxLevelReached", 1) + "&allowcache=false");
            UnityEngine.Debug.Log("Updating FB data: updatefbdata.php?uid=" + UnityEngine.PlayerPrefs.GetString("facebookUserId") + "&levelreached=" + UnityEngine.PlayerPrefs.GetInt("MaxLevelReached", 1) + "&allowcache=false");
            UnityEngine.Debug.Log("Getting friend map data: getfriends.php?uid=" + UnityEngine.PlayerPrefs.GetString("facebookUserId") + "&allowcache=false");
            UnityEngine.WWW friendsRequest = new UnityEngine.WWW("https://game-server.example/panicinvegas/getfriends.php?accessToken=" + UnityEngine.WWW.EscapeURL(UnityEngine.PlayerPrefs.GetString("facebookAccessToken", string.Empty)) + "&uid=" + UnityEngine.WWW.EscapeURL(UnityEngine.PlayerPrefs.GetString("facebookUserId")) + "&allowcache=false");
            yield return friendsRequest;
            // The response is read as entries separated by '%', each holding an ID and a level
            // separated by ':'. For example, "111:12%222:30" yields two friends. Entries without a
            // ':', such as an empty trailing piece, are skipped and not counted.
            string[] friendEntries = friendsRequest.text.Split(new char[]{'%'});
            int friendCount = 0;
            foreach (string friendEntry in friendEntries)
            {
                string[] friendData = friendEntry.Split(new char[]{':'});
                if (friendData.Length < 2)
                {
                    continue;
                }
                friendCount++;
                string friendId = friendData[0];
                string friendLevel = friendData[1];
                // Every valid entry gets a picture, but only the first five are moved into a slot
                // and labelled. Later pictures stay where instantiation and parenting left them.
                UnityEngine.GameObject friendPic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.FbPicObject, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
                friendPic.transform.parent = UnityEngine.GameObject.Find("GUICamera").transform;
                // The 0.2 s pause staggers the pictures, so five friends take about a second to
                // appear.
                yield return new UnityEngine.WaitForSeconds(0.2F);
                float picX = 0F;
                UILabel friendLabel = null;
                if (friendCount == 1)
                {
                    picX = -678F;
                    friendLabel = this.Friend1Level;
                }
                if (friendCount == 2)
                {
                    picX = -336F;
                    friendLabel = this.Friend2Level;
                }
                if (friendCount == 3)
                {
                    picX = 20.9F;
                    friendLabel = this.Friend3Level;
                }
                if (friendCount == 4)
                {
                    picX = 341.1F;
                    friendLabel = this.Friend4Level;
                }
                if (friendCount == 5)
                {
                    picX = 692.1F;
                    friendLabel = this.Friend5Level;
                }
                if (friendLabel != null)
                {
                    UnityEngine.Vector3 picPosition = friendPic.transform.localPosition;
                    picPosition.x = picX;
                    picPosition.y = -1034F;
                    picPosition.z = 2891.3F;
                    friendPic.transform.localPosition = picPosition;
                    friendLabel.text = "Lvl " + friendLevel;
                }
                // The friend's image loads in a coroutine owned by this object, so the loads run
                // alongside the rest of the loop.
                FBProfilePic profilePic = friendPic.GetComponent("FBProfilePic") as FBProfilePic;
                profilePic.id = friendId;
                this.StartCoroutine(profilePic.LoadPic());
            }
        }
        else
        {
            this.FriendsPlaying.text = "Play with Friends";
        }
    }

    public virtual void Update()
    {
        // On Android the back key also reports as Escape, so both the key and the back button
        // return to the main menu.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            UnityEngine.Application.LoadLevel("MainMenu");
        }
    }

    public virtual void OnSubmit()
    {
        // The typed text is appended as is. Entering 07 loads the scene Level07, which matches the
        // two-digit button numbering.
        UILabel levelLabel = UnityEngine.GameObject.Find("LevelInput/Label").GetComponent("UILabel") as UILabel;
        UnityEngine.Application.LoadLevel("Level" + levelLabel.text);
    }

    public virtual void Main()
    {
    }
}
