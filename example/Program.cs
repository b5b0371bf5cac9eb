using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The start: plays Unity's part for the game's scripts. It starts in scene Intro and reads one command a line
// (see README.md), running one frame after each input it delivers.
public static class Program
{
	static readonly Type[] engineMembers = { typeof(UnityEngine.Object), typeof(Component), typeof(MonoBehaviour) };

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
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		string[] arguments = argument.Split(' ');
		try
		{
			switch (words[0])
			{
				case "load": Host.Load(argument); break;
				case "wait":
					for (int frames = (int)Math.Round(float.Parse(argument) / Time.deltaTime); frames > 0; frames--) Host.Frame();
					return;
				case "click": Named(argument).SendMessage("OnClick"); break;
				case "press": Named(argument).SendMessage("OnPress", true); break;
				case "release": Named(argument).SendMessage("OnPress", false); break;
				case "send": Named(arguments[0]).SendMessage(arguments[1]); break;
				case "submit":
					Named("LevelInput/Label").GetComponent<UILabel>().text = argument;
					Named("LevelMap").SendMessage("OnSubmit");
					break;
				case "key": Host.KeyDown(Enum.Parse<KeyCode>(argument, true)); break;
				case "tap": Host.MouseDown(Named(argument).transform.position); break;
				case "fall": Named("KillBox").SendMessage("OnTriggerEnter", Named(argument).GetComponent<Collider>()); break;
				case "land": Named("RouletteWheel").SendMessage("OnCollisionEnter", new Collision(Named(argument).GetComponent<Collider>())); break;
				case "leave": Named("RouletteWheel").SendMessage("OnCollisionExit", new Collision(Named(argument).GetComponent<Collider>())); break;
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
			Host.Frame();
		}
		catch (Exception exception) when (exception is ArgumentException || exception is FormatException || exception is IndexOutOfRangeException)
		{
			Console.WriteLine(exception.Message);
		}
	}

	static void Show(string name)
	{
		if (name == "")
		{
			Console.WriteLine(string.Join(", ", Host.Objects.Where(found => found.activeInHierarchy)));
			return;
		}
		GameObject shown = Host.Objects.FirstOrDefault(found => found.name == name) ?? throw new ArgumentException("no object " + name);
		Console.WriteLine(shown.name + (shown.activeInHierarchy ? "" : " (inactive)") + ", tag " + shown.tag);
		foreach (Component component in shown.GetComponents<Component>())
		{
			Console.WriteLine("  " + component.GetType().Name);
			foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance).Where(member => !engineMembers.Contains(member.DeclaringType)))
			{
				object value = member is FieldInfo field ? field.GetValue(component) : member is PropertyInfo property ? property.GetValue(component) : null;
				if (member is FieldInfo || member is PropertyInfo) Console.WriteLine("    " + member.Name + ": " + (value is Array array ? string.Join(", ", array.Cast<object>()) : value ?? "none"));
			}
		}
	}
}
