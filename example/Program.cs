/*
 * Drives the game's scripts from text commands in place of the engine's player. Start gives two
 * web hosts in-process answers, hands Host the scene builders, clears all state, loads Intro and
 * runs its first frame. Main then passes each line to Run until Application.Quit sets Host.quit or
 * input ends. Most commands end in exactly one frame, which delivers any message they built.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The start: plays Unity's part for the game's scripts. It starts in scene Intro and reads one command a line
// (see README.md), running one frame after each input it delivers.
public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start()
	{
		WWW.hosts["game-server.example"] = new GameServer().Answer;
		WWW.hosts["graph.facebook.com"] = FacebookPictures.Answer;
		Host.Scenes = Scenes.For;
		Host.Reset();
		Host.Load("Intro");
		Host.Frame();
	}

	static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	public static void Run(string line)
	{
		// The line splits into at most two parts: "send Menu OnClick" gives "send" and "Menu
		// OnClick", which arguments then splits into "Menu" and "OnClick". An empty line becomes
		// the unknown command "".
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		string[] arguments = argument.Split(' ');
		try
		{
			Action deliver = null;
			switch (words[0])
			{
				case "load": Host.Load(argument); break;
				case "wait":
					// The seconds become whole frames: with a 0.1 s frame, "wait 2" runs 20 frames
					// and "wait 0.04" runs none. A non-number throws FormatException, which is
					// caught below.
					for (int frames = (int)Math.Round(float.Parse(argument) / Time.deltaTime); frames > 0; frames--) Host.Frame();
					return;
				case "click": deliver = Message(argument, "OnClick"); break;
				case "press": deliver = Message(argument, "OnPress", true); break;
				case "release": deliver = Message(argument, "OnPress", false); break;
				case "send": deliver = Message(arguments[0], arguments[1]); break;
				case "submit":
					Named("LevelInput/Label").GetComponent<UILabel>().text = argument;
					deliver = Message("LevelMap", "OnSubmit");
					break;
				case "key": Host.KeyDown(Enum.Parse<KeyCode>(argument, true)); break;
				// Only the mouse state is set here; Host.Frame clears it again at the end of the
				// frame run below.
				case "tap": Host.MouseDown(Named(argument).transform.position); break;
				case "fall": deliver = Message("KillBox", "OnTriggerEnter", Named(argument).GetComponent<Collider>()); break;
				case "land": deliver = Message("RouletteWheel", "OnCollisionEnter", new Collision(Named(argument).GetComponent<Collider>())); break;
				case "leave": deliver = Message("RouletteWheel", "OnCollisionExit", new Collision(Named(argument).GetComponent<Collider>())); break;
				case "login":
					PlayerPrefs.SetString("facebookUserId", arguments[0]);
					PlayerPrefs.SetString("facebookAccessToken", arguments[1]);
					return;
				case "gizmos": Host.Broadcast("OnDrawGizmos"); return;
				case "show": Show(argument); return;
				case "prefs":
					foreach (var pref in Host.Prefs) Console.WriteLine(pref.Key + " = " + pref.Value);
					return;
				default: Console.WriteLine("unknown command: " + line); return;
			}
			Host.Frame(deliver);
		}
		catch (Exception exception) when (exception is ArgumentException || exception is FormatException || exception is IndexOutOfRangeException)
		{
			// Only these three kinds of exception are printed; any other exception leaves Run.
			Console.WriteLine(exception.Message);
		}
	}

	// The object is looked up now; the message goes to it during the next frame, after the Starts that are due.
	static Action Message(string name, string message, object value = null)
	{
		// A missing object throws here, before any frame runs, so that command runs no frame.
		GameObject target = Named(name);
		return () => target.SendMessage(message, value);
	}

	static void Show(string name)
	{
		if (name == "")
		{
			Console.WriteLine(string.Join(", ", Host.Objects.Where(found => found.activeInHierarchy)));
			return;
		}
		// Unlike Named, this also searches inactive objects; prefabs are not in Host.Objects and
		// cannot be shown.
		GameObject shown = Host.Objects.FirstOrDefault(found => found.name == name) ?? throw new ArgumentException("no object " + name);
		Console.WriteLine(shown.name + (shown.activeInHierarchy ? "" : " (inactive)") + ", tag " + shown.tag);
		foreach (Component component in shown.GetComponents<Component>())
		{
			Type type = component.GetType();
			Console.WriteLine("  " + type.Name);
			// Lists public fields and properties, leaving out name from UnityEngine.Object and the
			// members that Component itself declares.
			foreach (FieldInfo field in type.GetFields().Where(field => field.DeclaringType != typeof(UnityEngine.Object))) Print(field.Name, field.GetValue(component));
			foreach (PropertyInfo property in type.GetProperties().Where(property => property.DeclaringType != typeof(Component))) Print(property.Name, property.GetValue(component));
		}
	}

	static void Print(string name, object value) => Console.WriteLine("    " + name + ": " + (value is Array array ? string.Join(", ", array.Cast<object>()) : value ?? "none"));
}
