// Plain stand-in of the Unity engine (UnityEngine): the objects and components the game's scripts use.
// Only the members they call; objects live in Host's scene, nothing is rendered and no physics is simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString() => name;

		/// <summary>
		/// Only a GameObject can be copied here; Unity also instantiates components and other
		/// objects.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => ((GameObject)original).Clone(position, rotation);

		public static void Destroy(Object obj)
		{
			// Here only GameObjects are destroyed, and at once. Unity also destroys components,
			// and it delays destruction until after the current Update loop.
			if (obj is GameObject gameObject) gameObject.Destroy();
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, prefab, destroyed;
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			return Host.objects.Find(found => found.activeInHierarchy && found.Named(names, names.Length - 1));
		}

		bool Named(string[] names, int index) => name == names[index] && (index == 0 || transform.parent != null && transform.parent.gameObject.Named(names, index - 1));

		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(found => found.activeInHierarchy && found.tag == tag).ToArray();

		public T AddComponent<T>() where T : Component
		{
			T component = Activator.CreateInstance<T>();
			Attach(component);
			Host.Wake(component);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.Find(component => component.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray()) received |= Host.Call(component, methodName, value);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Clone(Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(name + "(Clone)") { tag = tag, active = active };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			List<Component> copies = components.Where(component => !(component is Transform)).Select(component => component.Copy()).ToList();
			copies.ForEach(clone.Attach);
			copies.ForEach(Host.Wake);
			return clone;
		}

		internal void Destroy()
		{
			if (destroyed) return;
			destroyed = true;
			Host.objects.Remove(this);
			foreach (GameObject child in Host.objects.Where(found => found.transform.parent == transform).ToList()) child.Destroy();
			// Only OnDisable is sent here; Unity also sends OnDestroy to the scripts of a
			// destroyed object.
			foreach (Component component in components) Host.Call(component, "OnDisable");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public Transform transform => gameObject.transform;
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public AudioSource audio => GetComponent<AudioSource>();
		public ConstantForce constantForce => GetComponent<ConstantForce>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

		internal Component Copy()
		{
			Component copy = (Component)MemberwiseClone();
			copy.started = false;
			return copy;
		}

		public override string ToString() => gameObject.name + " (" + GetType().Name + ")";
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it calls nothing, unlike Unity, where changing enabled
		/// calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Host.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation.eulerAngles += new Vector3(xAngle, yAngle, zAngle);
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public RigidbodyConstraints constraints;
	}

	public enum RigidbodyConstraints { None }

	public class ConstantForce : Behaviour
	{
		public Vector3 force, relativeTorque;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Unity returns the first enabled camera tagged MainCamera. This stub takes the camera of
		/// the first active tagged object, even if that camera is disabled or missing.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(found => found.GetComponent<Camera>()).FirstOrDefault();

		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		AudioClip playing;
		float startTime;

		public bool isPlaying => enabled && playing != null && Time.time < startTime + playing.length;

		public void Play()
		{
			if (!enabled) return;
			playing = clip;
			startTime = Time.time;
			Debug.Log("[audio] " + gameObject.name + " plays " + clip);
		}

		public void PlayOneShot(AudioClip shot)
		{
			if (enabled) Debug.Log("[audio] " + gameObject.name + " plays " + shot + " once");
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public readonly byte[] image;

		public Texture2D(byte[] image) => this.image = image;
	}

	public class Collision
	{
		public readonly ContactPoint[] contacts;
		public readonly Transform transform;

		public Collision(Collider other)
		{
			contacts = new[] { new ContactPoint { otherCollider = other } };
			transform = other.transform;
		}
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest active collider within half a unit of the ray, along its z direction.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default;
			foreach (Collider collider in Host.objects.Where(found => found.activeInHierarchy).Select(found => found.GetComponent<Collider>()).Where(collider => collider != null))
			{
				Vector3 offset = collider.transform.position - ray.origin;
				if (Math.Abs(offset.x) <= 0.5f && Math.Abs(offset.y) <= 0.5f && offset.z >= 0 && offset.z <= distance)
				{
					distance = offset.z;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}
}
