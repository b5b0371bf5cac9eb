/*
 * Checks the rules the jobs rest on, one class per part of the game. Each test starts from Intro
 * and sets its prefs before the commands that read them.
 */
using System.Text;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class GameControllerRules : Play
{
	[Fact]
	public void ALostLevelCostsOneLifeOnceAndIsNotWonAfter()
	{
		// A second LevelLost costs no further life, and the RemoveRedDice messages after the loss
		// win nothing: 9 lives become 8, MaxLevelReached stays unsaved (-1) and the scene stays.
		PlayerPrefs.SetInt("PlayerLives", 9);
		int stamp = Now - 10;
		PlayerPrefs.SetInt("timestampWhenLastLiveAdded", stamp);
		Run("load Level01");
		GameObject controller = GameObject.Find("GAME_CONTROLLER");
		controller.SendMessage("LevelLost");
		controller.SendMessage("LevelLost");
		controller.SendMessage("RemoveRedDice");
		controller.SendMessage("RemoveRedDice");
		Run("wait 0.1");
		Assert.Equal(8, Pref("PlayerLives"));
		// Unlike the green-die loss in Jobs, which restamped, a loss from 9 lives keeps the stamp,
		// so the countdown already running goes on.
		Assert.Equal(stamp, Pref("timestampWhenLastLiveAdded"));
		Assert.Equal("Level01", Scene);
		Assert.Equal(-1, Pref("MaxLevelReached"));
	}

	[Fact]
	public void ProgressNeverGoesDownAndStopsAtTheLastLevel()
	{
		PlayerPrefs.SetInt("MaxLevelReached", 5);
		// Winning Level02 with progress 5 leaves it at 5; winning Level100 saves 100, not 101.
		Run("load Level02", "fall RedDie(Clone)", "fall TimedRedDie(Clone)");
		Assert.Equal(5, Pref("MaxLevelReached"));
		Run("load Level100", "fall RedDie(Clone)", "fall TimedRedDie(Clone)");
		Assert.Equal(100, Pref("MaxLevelReached"));
	}
}

public class LivesRules : Play
{
	[Fact]
	public void SeveralLivesComeBackAtOnceButNeverAboveTen()
	{
		PlayerPrefs.SetInt("PlayerLives", 5);
		// 950 seconds hold three whole five-minute spans, so 5 lives become 8; 3000 seconds hold
		// ten, but lives stop at 10.
		PlayerPrefs.SetInt("timestampWhenLastLiveAdded", Now - 950);
		Run("wait 2");
		Assert.Equal(8, Pref("PlayerLives"));
		PlayerPrefs.SetInt("timestampWhenLastLiveAdded", Now - 3000);
		Run("wait 2");
		Assert.Equal(10, Pref("PlayerLives"));
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsUntilReady()
	{
		// 300 - 100 = 200 seconds left reads 3:20, or 3:19 if a second ticks over first.
		PlayerPrefs.SetInt("timestampWhenLastLiveAdded", Now - 100);
		Run("load LevelSelection");
		Assert.Matches("^3:(20|19)$", Get<UILabel>("LivesCountdown").text);
		PlayerPrefs.SetInt("timestampWhenLastLiveAdded", Now - 301);
		Run("wait 0.1");
		Assert.Equal("Ready!", Get<UILabel>("LivesCountdown").text);
	}
}

public class LevelSelectionRules : Play
{
	[Fact]
	public void AtTheLastLevelTheCameraClampsAndTheCompletedDialogShowsUntilClosed()
	{
		PlayerPrefs.SetInt("MaxLevelReached", 100);
		Run("load LevelSelection");
		Assert.Equal(new Vector3(1213, 440, -675.57f), At("Camera"));
		Assert.NotNull(GameObject.Find("LevelsCompleted"));
		Run("send LevelMap CloseLevelsCompletedDialog");
		Assert.Null(GameObject.Find("LevelsCompleted"));
	}

	[Fact]
	public void FriendEntriesWithoutALevelAreSkipped()
	{
		// Split on %, this answer gives an empty entry, 100 with no level, and 200:7; only the
		// last one counts, so the first friend shows Lvl 7.
		WWW.hosts["game-server.example"] = url => Encoding.UTF8.GetBytes("%100%200:7");
		Run("login 300 token", "load LevelSelection", "wait 1");
		Assert.Equal("Lvl 7", Get<UILabel>("Friend1Level").text);
	}

	[Fact]
	public void NoBannerOnceAdsAreRemoved()
	{
		PlayerPrefs.SetString("RemovedAds", "true");
		Assert.DoesNotContain("banner", Run("load LevelSelection"));
	}
}

public class SettingsRules : Play
{
	[Fact]
	public void EscapeClosesCreditsThenSettingsAndOnlyThenQuits()
	{
		// Escape closes the topmost open window first and quits only when neither settings nor
		// credits is open.
		Run("wait 3", "click SettingsButton", "click CreditsButton", "key Escape", "wait 1");
		Assert.False(Host.quit);
		Assert.Equal(new Vector3(0, -800, 0), At("CreditsWindow"));
		Assert.NotNull(GameObject.Find("Morgan"));
		Run("click SettingsButton", "key Escape", "wait 1");
		Assert.False(Host.quit);
		Assert.Equal(new Vector3(0, 800, 0), At("SettingsWindow"));
		Run("key Escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void SavedSettingsOfZeroComeBackOff()
	{
		Run("wait 3", "click MusicToggle", "click SoundFXToggle", "load MainMenu");
		Assert.False(Get<UIToggle>("MusicToggle").value);
		Assert.False(Get<UIToggle>("SoundFXToggle").value);
		Assert.False(Get<AudioSource>("MusicManagerActive").enabled);
		Assert.False(Get<AudioSource>("SOUND_MANAGER").enabled);
	}
}

public class MusicRules : Play
{
	[Fact]
	public void LevelMapFadesTheSongOutAndSong2In()
	{
		Run("load LevelSelection", "wait 1");
		MusicManager music = Get<MusicManager>("MusicManagerActive");
		Assert.True(music.isFadingOut);
		Run("wait 1");
		Assert.False(music.isFadingOut);
		Assert.True(music.track2Playing);
		Assert.Equal("song2", music.audio.clip.name);
		float volume = music.audio.volume;
		Run("wait 1");
		Assert.True(music.audio.volume > volume);
	}

	[Fact]
	public void ThePlaylistWrapsFromSixToOne()
	{
		// A pending songToPlay of 6 plays song6 and wraps the saved next song to 1.
		PlayerPrefs.SetInt("songToPlay", 6);
		Run("wait 30");
		Assert.Equal("song6", Get<AudioSource>("MusicManagerActive").clip.name);
		Assert.Equal(1, Pref("songToPlay"));
	}

	[Fact]
	public void SavedAudioOffMutesTheMusic()
	{
		// Reset clears prefs and destroys the scene, so audio 0 is in place before Intro is built
		// again.
		Host.Reset();
		PlayerPrefs.SetInt("audio", 0);
		Run("load Intro");
		Assert.Equal(0, Get<AudioSource>("MusicManagerActive").volume);
	}
}
