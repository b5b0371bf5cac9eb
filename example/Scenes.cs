/*
 * For maps a scene name to its builder, with Level01 to Level100 all sharing Level. Host.Load
 * holds back the waking of components while the builder runs, then wakes them once the whole scene
 * exists. Prefab takes a new object out of the scene, so it is neither found nor woken and serves
 * only as a template. Script fields are set directly, through dynamic for the two menu classes and
 * by reflection for numbered fields.
 */
using System;
using UnityEngine;

// The scenes the game loads, built as its editor scenes would be: the objects, names, fields, prefabs and
// clips that the scripts look up. Positions are made up; screen x/y is world x/y.
static class Scenes
{
	/// <summary>
	/// A level name must have exactly two or three digits: "Level07" parses to 7 and matches
	/// "Level" + "07", and "Level100" also matches. "Level7" and "Level101" give null, which
	/// Host.Load reports as a scene that couldn't be loaded.
	/// </summary>
	public static Action For(string scene) => scene switch
	{
		"Intro" => Intro,
		"MainMenu" => MainMenu,
		"MainMenu2" => MainMenu2,
		"LevelSelection" => LevelSelection,
		"Tutorial" => Tutorial,
		_ => int.TryParse(scene.Replace("Level", ""), out int level) && level >= 1 && level <= 100 && scene == "Level" + level.ToString("00") ? Level : null,
	};

	/// <summary>
	/// The parent is set first so that x, y and z end up as offsets from the parent. The parent
	/// setter keeps the world position, and the next line then overwrites it.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	static T Make<T>(string name, float x = 0, float y = 0) where T : Component => Make(name, x, y).AddComponent<T>();

	static GameObject Prefab(string name) => Host.Prefab(new GameObject(name));

	static void Intro()
	{
		IntroController intro = Make<IntroController>("Intro");
		intro.logoDisplayTime = 2;
		intro.levelToLoad = "MainMenu";
		GameObject music = Make("MusicManager");
		music.AddComponent<AudioSource>();
		MusicManager manager = music.AddComponent<MusicManager>();
		for (int song = 1; song <= 6; song++) typeof(MusicManager).GetField("song" + song).SetValue(manager, new AudioClip("song" + song, 30));
		Make<RegenerateLives>("Lives");
	}

	static TweenPosition Tween(string name, Vector3 from, Vector3 to)
	{
		TweenPosition tween = Make<TweenPosition>(name, from.x, from.y);
		tween.from = from;
		tween.to = to;
		tween.duration = 0.5f;
		return tween;
	}

	/// <summary>
	/// Each T must declare these five members, because dynamic assignments are bound only at run
	/// time. Returning dynamic lets callers set the fields their own menu class adds.
	/// </summary>
	static dynamic Menu<T>() where T : MonoBehaviour
	{
		dynamic menu = Make<T>("Menu");
		menu.settingsButton = Make("SettingsButton");
		menu.creditsButton = Make("CreditsButton");
		menu.settingsTweenObject = Tween("SettingsWindow", new Vector3(0, 800, 0), Vector3.zero);
		menu.creditsTweenObject = Tween("CreditsWindow", new Vector3(0, -800, 0), Vector3.zero);
		menu.creditsListTweener = Tween("CreditsList", new Vector3(0, -300, 0), new Vector3(0, 300, 0));
		return menu;
	}

	static void MainMenu()
	{
		dynamic menu = Menu<SettingsButtonControl>();
		menu.musicToggle = Make<UIToggle>("MusicToggle");
		menu.sfxToggle = Make<UIToggle>("SoundFXToggle");
		Make("Morgan");
		Make<AudioSource>("SOUND_MANAGER");
		Make<AudioSource>("VOICEOVERS");
	}

	static void MainMenu2()
	{
		dynamic menu = Menu<SettingsButtonControl2>();
		menu.newGameButton = Make("NewGameButton");
		TweenPosition playMenu = Tween("PlayMenu", new Vector3(-800, 0, 0), Vector3.zero);
		// Unlike the other tweens, which start at 'from', this one is built already at its end
		// point.
		playMenu.transform.localPosition = playMenu.to;
		playMenu.tweenFactor = 1;
		menu.playMenu = playMenu;
	}

	static void LevelSelection()
	{
		LevelSelection map = Make<LevelSelection>("LevelMap");
		Make("Camera", 0, 0, -675.57f);
		Make("GUICamera");
		Make("LevelsCompleted");
		// Buttons Level01Button to Level100Button step 30 right and 5 up: Level01 sits at (-870,
		// -55), Level30 at (0, 90) and Level100 at (2100, 440).
		for (int level = 1; level <= 100; level++) Make("Level" + level.ToString("00") + "Button", 30 * level - 900, 5 * level - 60);
		// Label is a child of LevelInput, so the path "LevelInput/Label" that Program's submit
		// command uses finds it.
		Make("Label", parent: Make("LevelInput").transform).AddComponent<UILabel>();
		map.ConnectButton = Make("ConnectButton");
		for (int friend = 1; friend <= 5; friend++) typeof(LevelSelection).GetField("Friend" + friend + "Level").SetValue(map, Make<UILabel>("Friend" + friend + "Level"));
		map.FriendsPlaying = Make<UILabel>("FriendsPlaying");
		Make<UILabel>("LivesCountdown").gameObject.AddComponent<LivesCountdown>();
		// Both components sit on the one prefab, where FBProfilePic finds the UITexture by its
		// type name.
		map.FbPicObject = Prefab("FbPic");
		map.FbPicObject.AddComponent<UITexture>();
		map.FbPicObject.AddComponent<FBProfilePic>();
	}

	static void Tutorial()
	{
		Make<TutorialController>("TutorialButton").gameObject.AddComponent<UI2DSprite>();
		Make("TutorialStory", 0, 78.09f);
		for (int panel = 0; panel <= 4; panel++) Make("Tutorial" + panel, 500, 78.09f);
	}

	/// <summary>
	/// Dice are prefabs outside Host's scene, so Game_Controller's tag counts at Start do not
	/// include them.
	/// </summary>
	static GameObject Die(string name, string tag)
	{
		GameObject die = Prefab(name);
		die.tag = tag;
		die.AddComponent<Collider>();
		die.AddComponent<Rigidbody>();
		die.AddComponent<ConstantForce>();
		return die;
	}

	static GameObject RedDie(string name)
	{
		GameObject die = Die(name, "RedDice");
		RemoveRedDie removal = die.AddComponent<RemoveRedDie>();
		removal.canBeRemoved = true;
		removal.explodeFX = Prefab("Explosion");
		return die;
	}

	static void Level()
	{
		Game_Controller controller = Make<Game_Controller>("GAME_CONTROLLER");
		controller.gameObject.AddComponent<AudioSource>();
		controller.sounds = new[] { new AudioClip("reddieexplode", 1) };
		controller.powerUpChoiceText = Make<UILabel>("PowerUpChoiceText");
		controller.livesLabel = Make<UILabel>("LivesLabel");
		GameObject mainCamera = Make("Main Camera", 0, 0, -10);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		Make("GAMEOBJECT_CONTAINER");
		GameObject red = RedDie("RedDie"), timedRed = RedDie("TimedRedDie"), green = Die("GreenDie", "GreenDice"), white = Die("WhiteDie", "WhiteDice");
		ShieldGreenDice shield = green.AddComponent<ShieldGreenDice>();
		shield.canBeShielded = true;
		shield.shieldSpecialFX = Prefab("Shield");
		// Every spawn point shares the same four dice prefabs and a fallingIntensity of 5; only
		// its type, fall side and position differ.
		void Spawn(string name, DiceType type, FallingType fall, float x, float y)
		{
			SpawnPoints point = Make<SpawnPoints>(name, x, y);
			point.diceType = type;
			point.fallType = fall;
			point.fallingIntensity = 5;
			point.redPrefab = red;
			point.timedRedPrefab = timedRed;
			point.greenPrefab = green;
			point.whitePrefab = white;
		}
		Spawn("RedSpawn", DiceType.Red, FallingType.Left, -3, 2);
		Spawn("TimedRedSpawn", DiceType.RedTimed, FallingType.Right, 3, 2);
		Spawn("GreenSpawn", DiceType.Green, FallingType.None, 0, 0);
		Spawn("WhiteSpawn", DiceType.White, FallingType.Left, 0, 4);
		// KillBox and RouletteWheel are the targets of Program's fall, land and leave commands.
		Make<KillBox>("KillBox", 0, -20).gameObject.AddComponent<Collider>();
		Make<RouletteWheel>("RouletteWheel", 0, -4).gameObject.AddComponent<Collider>();
		Make<RotateCamera>("TurnLeft", -8, -8).direction = "left";
		Make<RotateCamera>("TurnRight", 8, -8).direction = "right";
	}
}
