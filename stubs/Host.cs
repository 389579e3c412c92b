// Stand-in for the engine's host side (not Unity API): holds the scene, runs its frames, invokes and
// coroutines in scaled time, delivers trigger and collision messages, holds keys, builds scenes on
// load, and prints what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	class Timer
	{
		public MonoBehaviour owner;
		public string method;
		public IEnumerator routine;
		public double due;
		public float repeat;
	}

	public static class Host
	{
		public const double Step = 0.02;
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<Timer> timers = new List<Timer> ();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static double time;
		static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		static bool building;

		internal static string Stamp => FormattableString.Invariant ($"[{time,7:0.00}] ");

		// Every object of the scene, hidden ones too, roots first.
		public static IEnumerable<GameObject> All ()
		{
			var queue = new Queue<GameObject> (roots.ToList ());
			while (queue.Count > 0) {
				GameObject g = queue.Dequeue ();
				yield return g;
				g.transform.children.ForEach (t => queue.Enqueue (t.gameObject));
			}
		}

		public static void Register (int sceneIndex, Action build) => scenes [sceneIndex] = build;

		internal static void Load (int sceneIndex)
		{
			roots.Where (g => !g.kept).ToList ().ForEach (g => g.Remove ());
			timers.RemoveAll (t => t.owner.destroyed);
			Console.WriteLine (Stamp + "scene " + sceneIndex + " loaded");
			building = true;
			if (scenes.TryGetValue (sceneIndex, out Action build))
				build ();
			building = false;
		}

		// Holds the key for the next frame.
		public static void Hold (KeyCode key) => held.Add (key);

		public static void Run (double seconds)
		{
			for (int i = (int)Math.Round (seconds / Step); i > 0; i--)
				Frame ();
		}

		public static void Frame ()
		{
			Time.deltaTime = (float)Step * Time.timeScale;
			time += Time.deltaTime;
			var live = All ().Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in live.Where (b => b && b.enabled && b.gameObject.activeInHierarchy))
				Call (b, "Update");
			held.Clear ();
			foreach (Timer t in timers.Where (t => t.due <= time + 1e-6).ToList ())
				if (timers.Contains (t))
					Fire (t);
		}

		static void Fire (Timer t)
		{
			if (t.owner.destroyed)
				timers.Remove (t);
			else if (t.routine != null)
				Resume (t);
			else {
				if (t.repeat > 0)
					t.due += t.repeat;
				else
					timers.Remove (t);
				Call (t.owner, t.method);
			}
		}

		// Runs a coroutine to its next yield: WaitForSeconds falls due in scaled time, anything else next frame.
		internal static void Resume (Timer t)
		{
			timers.Remove (t);
			if (!t.routine.MoveNext ())
				return;
			t.due = time + ((t.routine.Current as WaitForSeconds)?.seconds ?? 0);
			timers.Add (t);
		}

		// Sends a message (OnTriggerEnter, OnCollisionEnter...) to each MonoBehaviour of the object that has it.
		public static void Send (GameObject g, string message, object argument)
		{
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour> ())
				Call (b, message, argument);
		}

		static void Call (object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length);
			try {
				m?.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (Stamp + "error in " + target.GetType ().Name + "." + method + ": " + e.InnerException.Message);
			}
		}

		internal static void Show (GameObject g, string what)
		{
			if (!building)
				Console.WriteLine (Stamp + g.name + ": " + what);
		}
	}
}
