// Stand-in for the Unity engine (UnityEngine and its UI, AI and SceneManagement modules): only the
// members that src/ and the level scene use, written from those uses. Nothing is rendered, simulated
// or heard: as the renderer's and the speakers' stand-in, the console shows what a player would see
// or hear, one line each (see Host.cs, which runs the scripts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False for null and for a destroyed object.
		public static implicit operator bool (Object o) => o is not null && !o.destroyed;

		/// <summary>
		/// Removes the object at once, in the same frame. Unity instead destroys at the end of the
		/// current frame.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (!o)
				return;
			Host.Show (o as GameObject ?? ((Component)o).gameObject, o is GameObject ? "destroyed" : o.GetType ().Name + " removed");
			if (o is GameObject g)
				g.Remove ();
			else {
				o.destroyed = true;
				((Component)o).gameObject.components.Remove ((Component)o);
			}
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = original.Clone (null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.Show (clone, "spawned at " + position);
			return clone;
		}

		public static void DontDestroyOnLoad (Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.roots.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			if (activeSelf != value)
				Host.Show (this, value ? "shown" : "hidden");
			activeSelf = value;
		}

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
		/// <summary>
		/// A tag that no shown object carries gives null. Unity throws for a tag that is not
		/// defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Host.All ().FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);

		// A copy with its components (field values copied) and children.
		internal GameObject Clone (Transform parent)
		{
			var g = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			g.transform.SetParent (parent);
			g.transform.position = transform.position;
			g.transform.eulerAngles = transform.eulerAngles;
			foreach (Component c in components.Skip (1))
				c.CopyTo (g);
			foreach (Transform child in transform.children)
				child.gameObject.Clone (g.transform);
			return g;
		}

		internal void Remove ()
		{
			destroyed = true;
			transform.SetParent (null);
			Host.roots.Remove (this);
			components.ForEach (c => c.destroyed = true);
			transform.children.ToList ().ForEach (t => t.gameObject.Remove ());
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		// Host side: what this component played, in order.
		public List<string> Played = new List<string> ();

		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		protected void Record (string what)
		{
			Played.Add (what);
			Host.Show (gameObject, what);
		}

		internal void CopyTo (GameObject g)
		{
			var c = (Component)MemberwiseClone ();
			c.gameObject = g;
			c.Played = new List<string> ();
			if (c is MonoBehaviour b)
				b.started = false;
			g.components.Add (c);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0);
		public void InvokeRepeating (string methodName, float time, float repeatRate) => Host.timers.Add (new Timer { owner = this, method = methodName, due = Host.time + time, repeat = repeatRate });
		public void CancelInvoke (string methodName) => Host.timers.RemoveAll (t => t.owner == this && t.method == methodName);
		public void StartCoroutine (IEnumerator routine) => Host.Resume (new Timer { owner = this, routine = routine });
	}

	public class Transform : Component
	{
		/// <summary>
		/// Plain fields with no parent space: moving a parent does not move its children, unlike
		/// Unity's world position.
		/// </summary>
		public Vector3 position, eulerAngles;
		internal Transform parent;
		internal List<Transform> children = new List<Transform> ();

		public Quaternion rotation { get => Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z); set => eulerAngles = value.eulerAngles; }

		public Vector3 forward {
			get {
				double pitch = eulerAngles.x * Math.PI / 180, yaw = eulerAngles.y * Math.PI / 180;
				return new Vector3 ((float)(Math.Sin (yaw) * Math.Cos (pitch)), (float)(0 - Math.Sin (pitch)), (float)(Math.Cos (yaw) * Math.Cos (pitch)));
			}
		}

		public void Rotate (Vector3 eulers) => eulerAngles = eulerAngles + eulers;
		public Transform GetChild (int index) => children [index];

		public void SetParent (Transform p)
		{
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			if (p)
				Host.roots.Remove (gameObject);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (float k, Vector3 a) => new Vector3 (k * a.x, k * a.y, k * a.z);
		public static float Distance (Vector3 a, Vector3 b) => (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public override string ToString () => FormattableString.Invariant ($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	// Keeps the Euler angles it was made from.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { eulerAngles = new Vector3 (x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () => FormattableString.Invariant ($"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})");
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class CharacterController : Collider { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
	}

	public class Camera : Behaviour
	{
		public static Camera main => Host.All ().Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c && c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera");
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		/// <summary>
		/// Only Stop clears this. Unity's isPlaying turns false by itself when the clip ends.
		/// </summary>
		public bool isPlaying;
		bool muted;

		public bool mute {
			get => muted;
			set {
				if (muted != value)
					Host.Show (gameObject, value ? "muted" : "unmuted");
				muted = value;
			}
		}

		public void Play ()
		{
			isPlaying = true;
			Record ("sound" + (clip ? " " + clip.name : ""));
		}

		public void Stop () => isPlaying = false;
		public void PlayOneShot (AudioClip c) => Record ("sound " + c.name);
	}

	public class Animation : Behaviour
	{
		public void Play (string animation) => Record ("animation " + animation);
		public void CrossFade (string animation) => Play (animation);
	}

	public class Animator : Behaviour
	{
		public void Play (string stateName) => Record ("animation " + stateName);
	}

	public class Rigidbody : Component
	{
		public Vector3 force;

		public void AddForce (Vector3 push)
		{
			force = force + push;
			Record ("pushed " + push);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	/// <summary>
	/// Only the two keys the level reads. Unity's KeyCode has many more.
	/// </summary>
	public enum KeyCode { D, P }

	public static class Input
	{
		public static bool GetKey (KeyCode key) => Host.held.Contains (key);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (Host.Stamp + "log: " + message);
	}

	// Kept in memory, for the process.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => ints [key] = value;
	}

	public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class HideInInspectorAttribute : Attribute { }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Behaviour
	{
		string value = "";

		public string text {
			get => value;
			set {
				this.value = value;
				Host.Show (gameObject, "text \"" + value + "\"");
			}
		}
	}
}

namespace UnityEngine.AI
{
	// No path finding and no movement: the remaining distance is the straight one.
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		bool hasPath;

		public float remainingDistance => hasPath ? Vector3.Distance (transform.position, destination) : 0;

		/// <summary>
		/// Always reports success and never checks for a path. Unity returns false when the request
		/// fails.
		/// </summary>
		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return hasPath = true;
		}
	}

	public class NavMeshObstacle : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex) => Host.Load (sceneBuildIndex);
	}
}
