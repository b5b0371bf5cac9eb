/*
 * Base of every test: its constructor captures the console and starts the game, and its helpers
 * read the scene, prefs and objects. Tests run one at a time because the host and the console are
 * shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh host in scene Intro and plays the game with the example's commands.
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		// Set before Program.Start so that the start-up lines land in output.
		Console.SetOut(output);
		Program.Start();
	}

	protected string Output => output.ToString();

	protected string Run(params string[] commands)
	{
		// Run returns only what these commands print, from this offset on.
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands) Program.Run(command);
		return Output.Substring(start);
	}

	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	protected static Vector3 At(string name) => GameObject.Find(name).transform.localPosition;
	protected static int Pref(string key) => PlayerPrefs.GetInt(key, -1);
	protected static string Scene => Application.loadedLevelName;
	protected static int Now => (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc)).TotalSeconds;
}
