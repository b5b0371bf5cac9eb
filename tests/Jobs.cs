using UnityEngine;
using Xunit;

// One test for each of the game's jobs.
public class Jobs : Play
{
	[Fact]
	public void IntroStartsTheServicesAndLoadsTheMenuAfterTheLogo()
	{
		Assert.Contains("[IAP] products asked: 3shields", Output);
		Assert.Contains("[AdMob] started", Output);
		Assert.Contains("[Flurry] session started", Output);
		// At 1.5 seconds the logo still shows and by 2.5 the menu is up, which is why other tests
		// open with wait 3.
		Run("wait 1.5");
		Assert.Equal("Intro", Scene);
		Run("wait 1");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void MenuButtonsOpenAndCloseSettingsAndCredits()
	{
		Run("wait 3", "click SettingsButton", "wait 1");
		Assert.Equal(Vector3.zero, At("SettingsWindow"));
		Run("click SettingsButton", "wait 1");
		// (0, 800, 0) and, for credits, (0, -800, 0) are the parked places; zero is on screen.
		Assert.Equal(new Vector3(0, 800, 0), At("SettingsWindow"));
		Run("click CreditsButton", "wait 1");
		Assert.Equal(Vector3.zero, At("CreditsWindow"));
		// Morgan is gone only while credits are open, and closing credits puts settings back at
		// zero.
		Assert.Null(GameObject.Find("Morgan"));
		Run("click CreditsButton", "wait 1");
		Assert.Equal(new Vector3(0, -800, 0), At("CreditsWindow"));
		Assert.Equal(Vector3.zero, At("SettingsWindow"));
		Assert.NotNull(GameObject.Find("Morgan"));
	}

	[Fact]
	public void TogglesSwitchAndSaveSoundAndMusic()
	{
		Run("wait 3", "click MusicToggle", "click SoundFXToggle");
		Assert.Equal(0, Pref("musicSetting"));
		Assert.Equal(0, Pref("soundFXSetting"));
		Assert.False(Get<AudioSource>("MusicManagerActive").enabled);
		Assert.False(Get<AudioSource>("SOUND_MANAGER").enabled);
		Assert.False(Get<AudioSource>("VOICEOVERS").enabled);
		Run("click MusicToggle");
		Assert.Equal(1, Pref("musicSetting"));
		Assert.True(Get<AudioSource>("MusicManagerActive").isPlaying);
	}

	[Fact]
	public void PlayMenuSwapsWithSettingsAndNewGameShowsAnInterstitial()
	{
		Run("load MainMenu2", "click SettingsButton", "wait 1");
		Assert.Equal(Vector3.zero, At("SettingsWindow"));
		Assert.Equal(new Vector3(-800, 0, 0), At("PlayMenu"));
		Run("click SettingsButton", "wait 1");
		Assert.Equal(Vector3.zero, At("PlayMenu"));
		Run("click CreditsButton", "wait 1");
		Assert.Equal(Vector3.zero, At("CreditsWindow"));
		Run("click CreditsButton", "wait 1");
		Assert.Equal(new Vector3(0, -800, 0), At("CreditsWindow"));
		Assert.Contains("[AdMob] interstitial shown", Run("click NewGameButton"));
	}

	[Fact]
	public void MusicKeepsPlayingAcrossScenesAndMovesOnToTheNextSong()
	{
		AudioSource music = Get<AudioSource>("MusicManagerActive");
		Assert.Equal("song1", music.clip.name);
		Run("load MainMenu", "wait 30");
		// Getting the same AudioSource after the load shows that the Intro's music object was
		// kept, because Host.Load destroys only root objects not marked keep; songToPlay 3 is the
		// song after song2.
		Assert.Same(music, Get<AudioSource>("MusicManagerActive"));
		Assert.Equal("song2", music.clip.name);
		Assert.Equal(3, Pref("songToPlay"));
	}

	[Fact]
	public void LevelMapCentresOnTheReachedLevelAndLoadsLevels()
	{
		PlayerPrefs.SetInt("MaxLevelReached", 6);
		string shown = Run("load LevelSelection");
		Assert.Contains("[GoogleAnalytics] screen", shown);
		Assert.Contains("banner shown", shown);
		Assert.Null(GameObject.Find("LevelsCompleted"));
		Assert.Equal(new Vector3(-653, -23, -675.57f), At("Camera"));
		Run("submit 07");
		Assert.Equal("Level07", Scene);
		Run("load LevelSelection", "key Escape");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void SignedInTheMapShowsFriendsLevelsAndPictures()
	{
		Run("load LevelSelection");
		Assert.Equal("Play with Friends", Get<UILabel>("FriendsPlaying").text);
		PlayerPrefs.SetInt("MaxLevelReached", 4);
		// GameServer records uid 100 at level 4 on its first map visit, so getfriends for uid 200
		// answers 100:4; that gives Lvl 4 and a picture for uid 100 whose texture is named after
		// its URL.
		Run("login 100 tokenA", "load LevelSelection", "login 200 tokenB", "load LevelSelection", "wait 1");
		Assert.Null(GameObject.Find("ConnectButton"));
		Assert.Equal("Lvl 4", Get<UILabel>("Friend1Level").text);
		Assert.Equal(new Vector3(-678, -1034, 2891.3f), At("FbPic(Clone)"));
		Assert.Equal("https://graph.facebook.com/100/picture", Get<UITexture>("FbPic(Clone)").mainTexture.name);
	}

	[Fact]
	public void ALifeComesBackAfterFiveMinutesAndTheLevelShowsIt()
	{
		PlayerPrefs.SetInt("PlayerLives", 8);
		// 301 seconds is just past five minutes, so 8 lives become 9 and the stamp restarts near
		// Now.
		PlayerPrefs.SetInt("timestampWhenLastLiveAdded", Now - 301);
		Run("load Level01", "wait 2");
		Assert.Equal(9, Pref("PlayerLives"));
		Assert.Equal("9", Get<UILabel>("LivesLabel").text);
		Assert.InRange(Pref("timestampWhenLastLiveAdded"), Now - 3, Now);
	}

	[Fact]
	public void TutorialClicksThroughThePanelsIntoLevel01()
	{
		// Five clicks walk from the story through Tutorial0 to Tutorial3 and then load Level01.
		Run("load Tutorial", "click TutorialButton", "wait 1");
		Assert.Equal(new Vector3(-500, 78.09f, 0), At("TutorialStory"));
		Assert.Equal(new Vector3(0, 78.09f, 0), At("Tutorial0"));
		Run("click TutorialButton", "click TutorialButton", "click TutorialButton", "wait 1");
		Assert.Equal(new Vector3(0, 78.09f, 0), At("Tutorial3"));
		Run("click TutorialButton", "wait 1");
		Assert.Equal("Level01", Scene);
	}

	[Fact]
	public void RedDiceOffWinTheLevelAndAGreenDieOffLosesIt()
	{
		Run("load Level01");
		Assert.Equal(-10, Get<ConstantForce>("RedDie(Clone)").force.x);
		// A green die going off costs a life and stamps the time but keeps the level; the timed
		// red die falling last wins it and sets MaxLevelReached to 2, the next level.
		Run("fall GreenDie(Clone)");
		Assert.Equal("Level01", Scene);
		Assert.Equal(9, Pref("PlayerLives"));
		Assert.InRange(Pref("timestampWhenLastLiveAdded"), Now - 1, Now);
		Run("fall RedDie(Clone)", "wait 1");
		Assert.Null(GameObject.Find("RedDie(Clone)"));
		Run("fall TimedRedDie(Clone)");
		Assert.Equal("LevelSelection", Scene);
		Assert.Equal(2, Pref("MaxLevelReached"));
	}

	[Fact]
	public void TappingPowerUpsBlowsUpARedDieAndShieldsAGreenOne()
	{
		Run("load Level01");
		Assert.Contains("plays reddieexplode", Run("tap RedDie(Clone)"));
		Assert.Null(GameObject.Find("RedDie(Clone)"));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.Null(GameObject.Find("PowerUpChoiceText"));
		Assert.False(Get<RemoveRedDie>("TimedRedDie(Clone)").canBeRemoved);
		Run("tap GreenDie(Clone)");
		GameObject green = GameObject.Find("GreenDie(Clone)");
		Assert.Equal("WhiteDice", green.tag);
		Assert.Same(green.transform, GameObject.Find("Shield(Clone)").transform.parent);
	}

	[Fact]
	public void TurnButtonsTurnTheViewAndTheWheelCarriesDice()
	{
		Run("load Level01", "press TurnLeft", "wait 1", "release TurnLeft");
		float turned = Camera.main.transform.rotation.eulerAngles.z;
		Assert.True(turned > 0);
		Run("wait 1");
		// The angle holding after release shows that turning stops with the button.
		Assert.Equal(turned, Camera.main.transform.rotation.eulerAngles.z);
		Run("press TurnRight");
		Assert.True(Camera.main.transform.rotation.eulerAngles.z < turned);
		Run("land WhiteDie(Clone)");
		Assert.Equal("RouletteWheel", GameObject.Find("WhiteDie(Clone)").transform.parent.gameObject.name);
		Run("leave WhiteDie(Clone)");
		Assert.Null(GameObject.Find("WhiteDie(Clone)").transform.parent);
	}

	[Fact]
	public void GizmosColourEachSpawnPointByItsDice()
	{
		string drawn = Run("load Level01", "gizmos");
		// Each spawn point is drawn at its position in a colour, with alpha 0.7, that tells which
		// dice it spawns.
		Assert.Contains("at (-3, 2, 0) in RGBA(1, 0, 0, 0.7)", drawn);
		Assert.Contains("at (3, 2, 0) in RGBA(1, 0, 1, 0.7)", drawn);
		Assert.Contains("at (0, 0, 0) in RGBA(0, 1, 0, 0.7)", drawn);
		Assert.Contains("at (0, 4, 0) in RGBA(1, 1, 1, 0.7)", drawn);
	}
}
