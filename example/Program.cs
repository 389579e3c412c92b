// The start: does the engine's part for the level scripts on the stand-in of stubs/. It loads the
// level scene, runs its frames and takes the player's input as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Command (line);
		}
	}

	// Scene 1 is the level; scene 0, the menu, is not part of the project.
	public static void Start ()
	{
		Host.Register (1, Level.Build);
		SceneManager.LoadScene (1);
		Host.Run (0.2);
	}

	public static void Command (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.FirstOrDefault ()) {
			case "press":
				Press (Find (w [1]), w [2], string.Join (" ", w.Skip (3)));
				break;
			case "touch":
			case "leave":
				string message = w [0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit";
				GameObject a = Find (w [1]), b = Find (w [2]);
				Host.Send (a, message, b.GetComponent<Collider> ());
				Host.Send (b, message, a.GetComponent<Collider> ());
				break;
			case "hit":
				GameObject x = Find (w [1]), y = Find (w [2]);
				Host.Send (x, "OnCollisionEnter", new Collision { collider = y.GetComponent<Collider> () });
				Host.Send (y, "OnCollisionEnter", new Collision { collider = x.GetComponent<Collider> () });
				break;
			case "key":
				Host.Hold (Enum.Parse<KeyCode> (w [1]));
				break;
			case "wait":
				Host.Run (double.Parse (w [1], CultureInfo.InvariantCulture));
				break;
			case "look":
				Look (Find (w [1]));
				break;
			default:
				throw new ArgumentException ("no such command; use press, touch, leave, hit, key, wait or look");
			}
		} catch (Exception e) {
			Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
		}
		Host.Frame ();
	}

	// The first object of that name, a shown one before a hidden one.
	public static GameObject Find (string name) => Host.All ().Where (g => g.name == name).OrderBy (g => !g.activeInHierarchy).FirstOrDefault ()
		?? throw new ArgumentException ("no object named " + name);

	// A UI button: the public method on the component of the object that has it.
	static void Press (GameObject g, string method, string argument)
	{
		(MonoBehaviour target, MethodInfo m) = g.GetComponents<MonoBehaviour> ().Select (c => (c, c.GetType ().GetMethod (method))).FirstOrDefault (x => x.Item2 != null);
		if (m == null)
			throw new ArgumentException (g.name + " has no method " + method);
		Type p = m.GetParameters ().FirstOrDefault ()?.ParameterType;
		object arg = p == typeof (bool) ? bool.Parse (argument) : p == typeof (GameObject) ? Find (argument) : argument;
		m.Invoke (target, p == null ? null : new [] { arg });
	}

	static void Look (GameObject g)
	{
		Console.WriteLine (g.name + ": " + (g.activeInHierarchy ? "shown" : "hidden") + ", tag " + g.tag + ", at " + g.transform.position + ", rotation " + g.transform.eulerAngles);
		foreach (Component c in g.GetComponents<Component> ().Skip (1)) {
			var values = c.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance)
				.Where (m => m.DeclaringType != typeof (Component) && m.DeclaringType != typeof (UnityEngine.Object))
				.Select (m => (m.Name, value: (m as FieldInfo)?.GetValue (c) ?? (m as PropertyInfo)?.GetValue (c)))
				.Where (v => v.value is bool || v.value is int || v.value is float || v.value is string || v.value is Vector3 || v.value is Color || v.value is Sprite)
				.Select (v => v.Name + " " + (v.value is Sprite s ? s.name : Convert.ToString (v.value, CultureInfo.InvariantCulture)));
			Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", values) + (c.Played.Count > 0 ? "; played " + string.Join (", ", c.Played) : ""));
		}
	}
}
