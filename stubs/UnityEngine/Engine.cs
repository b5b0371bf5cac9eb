// Plain stand-in of the Unity engine (UnityEngine): values, input, settings, time, scenes, web requests and
// gizmos, as far as the game's scripts call them. PlayerPrefs are kept in memory; Debug and Gizmos print.
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => default;
		public static Vector3 right => new Vector3(1, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	// A rotation, kept as its Euler angles.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity => default;

		public override string ToString() => eulerAngles.ToString();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static int Min(int a, int b) => Math.Min(a, b);
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode? keyDown;
		internal static bool mouseDown;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) => keyDown == key;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) ? (int)value : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object value) ? (string)value : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Fixed at 0.1 s per frame in this stub, whereas Unity measures each frame's real
		/// duration.
		/// </summary>
		public static float deltaTime = 0.1f;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name) => Host.levelToLoad = name;
		/// <summary>
		/// Loads exactly as LoadLevel does here, at the end of the frame, while Unity's
		/// LoadLevelAsync loads in the background over several frames.
		/// </summary>
		public static void LoadLevelAsync(string name) => LoadLevel(name);

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Host.quit = true;
		}
	}

	// A web request, answered at once in-process by the stand-in registered for its host (an empty answer where there is none).
	public class WWW
	{
		public static readonly Dictionary<string, Func<Uri, byte[]>> hosts = new Dictionary<string, Func<Uri, byte[]>>();
		readonly string url;
		public readonly byte[] bytes;

		public WWW(string url)
		{
			this.url = url;
			Uri uri = new Uri(url);
			bytes = hosts.TryGetValue(uri.Host, out Func<Uri, byte[]> answer) ? answer(uri) : new byte[0];
		}

		public string text => Encoding.UTF8.GetString(bytes);
		public Texture2D texture => new Texture2D(bytes) { name = url };

		public static string EscapeURL(string s) => HttpUtility.UrlEncode(s);
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) => Debug.Log("Gizmos: cube " + size + " at " + center + " in " + color);
	}
}
