// Plain stand-in of the Unity engine (UnityEngine): the host's side, which Unity's player does. It keeps the
// scene, wakes components, runs frames (Start, Update, coroutines, a pending LoadLevel) and takes input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> pending = new List<Component>();
		static readonly List<Routine> routines = new List<Routine>();
		static bool building;
		static int frame;
		internal static string levelToLoad;

		// The scenes: for a scene's name, what builds it, or null where there is no such scene.
		public static Func<string, Action> Scenes;
		public static bool quit;

		public static IReadOnlyList<GameObject> Objects => objects;
		public static IDictionary<string, object> Prefs => PlayerPrefs.values;

		public static void Reset()
		{
			objects.ToList().ForEach(Object.Destroy);
			routines.Clear();
			PlayerPrefs.values.Clear();
			frame = 0;
			Time.time = 0;
			quit = false;
			levelToLoad = null;
		}

		public static GameObject Prefab(GameObject original)
		{
			original.prefab = true;
			objects.Remove(original);
			return original;
		}

		public static void Load(string scene)
		{
			levelToLoad = null;
			Action build = Scenes(scene);
			if (build == null)
			{
				Debug.Log("Level '" + scene + "' couldn't be loaded");
				return;
			}
			objects.Where(found => found.transform.parent == null && !found.keep).ToList().ForEach(Object.Destroy);
			Application.loadedLevelName = scene;
			building = true;
			build();
			building = false;
			List<Component> built = pending.ToList();
			pending.Clear();
			built.Where(component => !component.gameObject.prefab).ToList().ForEach(Wake);
			Debug.Log("Loaded scene " + scene);
		}

		internal static void Wake(Component component)
		{
			if (building)
			{
				pending.Add(component);
				return;
			}
			Call(component, "Awake");
			Call(component, "OnEnable");
		}

		public static void KeyDown(KeyCode key) => Input.keyDown = key;

		public static void MouseDown(Vector3 position)
		{
			Input.mouseDown = true;
			Input.mousePosition = position;
		}

		// One frame: Start where due, then the host's events of this frame (input, physics), Update, coroutines, a pending load.
		public static void Frame(Action events = null)
		{
			frame++;
			Time.time += Time.deltaTime;
			List<Component> live = LiveComponents();
			foreach (Component component in live.Where(component => !component.started && Running(component)))
			{
				component.started = true;
				Call(component, "Start");
			}
			events?.Invoke();
			foreach (Component component in live.Where(component => component.started && Running(component))) Call(component, "Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner.gameObject.destroyed) routines.Remove(routine);
				else if (frame > routine.frame && Time.time >= routine.resumeAt - 0.001f) Step(routine);
			}
			Input.keyDown = null;
			Input.mouseDown = false;
			if (levelToLoad != null) Load(levelToLoad);
		}

		static bool Running(Component component) => !component.gameObject.destroyed && (!(component is Behaviour behaviour) || behaviour.enabled);

		// Calls the message on every component of the active objects that has it, as the editor does.
		public static void Broadcast(string methodName)
		{
			foreach (Component component in LiveComponents()) Call(component, methodName);
		}

		static List<Component> LiveComponents() => objects.Where(found => found.activeInHierarchy).SelectMany(found => found.components).ToList();

		// Calls the method of that name, if the component has one; an IEnumerator that it returns runs as a coroutine.
		internal static bool Call(Component component, string methodName, object value = null)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			try
			{
				object result = method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator steps) Run((MonoBehaviour)component, steps);
			}
			catch (TargetInvocationException exception)
			{
				Debug.Log(exception.InnerException);
			}
			return true;
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps) => Step(new Routine { owner = owner, steps = steps });

		static void Step(Routine routine)
		{
			routines.Remove(routine);
			try
			{
				if (!routine.steps.MoveNext()) return;
			}
			catch (Exception exception)
			{
				Debug.Log(exception);
				return;
			}
			routine.frame = frame;
			routine.resumeAt = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
			routines.Add(routine);
		}
	}
}
