// The level scene, built in code as the scene file would hold it: every field the scripts read is
// set, and every object a job reaches is there, with a Collider where it is touched.
using System;
using System.Linq;
using GUIAnimator;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds the level scene that Program.Start registers as scene 1. Host.Load runs Build with its
/// building flag set, so the SetActive calls made here print nothing on the console.
/// </summary>
public static class Level
{
	// Held items under ObjectCamera, in pickOject's order; the world items carry the names without "hand_".
	static readonly string[] Items = { "key", "Hammer", "code", "remote", "piler", "book", "carbattery", "sparkplug", "weapon", "brunnsvev" };

	public static void Build ()
	{
		// Parent of every UI object below. Objects that are not UI are made with a null parent and
		// stay roots.
		var canvas = Make ("Canvas", null);
		var gm = Make<Game_Manager> ("GameManager", null);
		// Fill gives each public field of the panel group its own hidden child of the canvas,
		// named as the field. That is how tests can find "panelMain", "TipsPanel" or "btn_drop" by
		// name.
		gm.ObPanel = Fill (new Game_Manager.Panel (), canvas);
		gm.obMenuBtn = Fill (new Game_Manager.Btn_Menu (), canvas);
		gm.ObPanel.panelMain.SetActive (true);
		// The extra-target counter gets a Text, so the battery count ("1/3 = batteries") can be
		// written and read back.
		gm.obMenuBtn.txt_extra_target.AddComponent<Text> ();
		// The bar of the remove-trap button. Its fillAmount is what the trap test reads.
		Make<Image> ("fill", gm.obMenuBtn.btn_removeTrap.transform);

		var props = Make ("Props", null);
		// The Props parent is hidden, so the templates never show. Clone copies only each object's
		// own activeSelf and gives it no parent, so a spawned prop_Hammer(Clone) is shown.
		props.SetActive (false);
		// The array follows the order of Items, so index 1 is prop_Hammer. Each prop has a
		// Rigidbody, so the push given on a drop lands in Rigidbody.force.
		gm.fb_Prob_Object = Items.Select (n => Make ("prop_" + n, props.transform, typeof (Rigidbody), typeof (BoxCollider))).ToArray ();

		var message = Make<Image> ("MessageImage", canvas.transform);
		gm.MessageImage = message.gameObject;
		gm.MessageImageUI = message;
		// The chained assignment makes message1 both the first sprite and the one on the image at
		// start.
		message.sprite = gm.MessageImage1UI = new Sprite { name = "message1" };
		gm.MessageImage2UI = new Sprite { name = "message2" };
		message.gameObject.SetActive (false);
		gm.MoveButton = Make ("MoveButton", canvas.transform);
		gm.SmallPoint = Make ("SmallPoint", canvas.transform);
		gm.blacker = Make<Image> ("blacker", canvas.transform);
		// Fully transparent black. The battery-repair test later expects its alpha above 1 once
		// the fade has run.
		gm.blacker.color = new Color (0, 0, 0, 0);
		gm.TimeTextForStuntGranny = Make<Text> ("TimeTextForStuntGranny", canvas.transform);
		gm.Txt_warning = Make<Text> ("Txt_warning", canvas.transform);

		gm.Bunnvev = Make<Animator> ("well", null);
		gm.BrunRep = Make<Animator> ("wellrope", null);
		gm.BrunHim = Make<Animator> ("wellbasket", null);
		gm.CutSceneWellCamera = Hidden ("CutSceneWellCamera", null, typeof (Camera));
		gm.CutSceneCamera = Hidden ("CutSceneCamera", null, typeof (Camera));
		gm.CutSceneCameraBattery = Hidden ("CutSceneCameraBattery", null);
		gm.CutSceneCameraPlug = Hidden ("CutSceneCameraPlug", null);
		gm.BatteryAlreadyInstalled = Hidden ("BatteryAlreadyInstalled", null);
		gm.Car = Make ("Car", null, typeof (AudioSource), typeof (Animator));
		gm.Prob_Position = Make ("ProbPosition", null).transform;
		// A dropped prop spawns here, which is why the drop test reads y = 1.
		gm.Prob_Position.position = new Vector3 (0, 1, 1);

		var player = Make ("Player", null, typeof (CharacterController), typeof (FPSInputController), typeof (FPSController), typeof (PlayerColliderScript));
		// Trap compares the touching collider's tag with "Player", so the tag must be set.
		player.tag = "Player";
		gm.Player = player;
		gm.ColliderScript = player.GetComponent<PlayerColliderScript> ();
		gm.MainCamera = Make ("MainCamera", player.transform, typeof (Camera), typeof (Animation));
		// Camera.main finds a camera only on a shown object tagged "MainCamera".
		gm.MainCamera.tag = "MainCamera";
		gm.ObjectCamera = Make ("ObjectCamera", player.transform);
		// One hidden hand object per item, named "hand_" plus the item, under ObjectCamera.
		foreach (string item in Items)
			Make ("hand_" + item, gm.ObjectCamera.transform).SetActive (false);

		gm.GrannyScript = Make<Granny> ("Granny", null, typeof (NavMeshAgent), typeof (Animator), typeof (AudioSource), typeof (BoxCollider));
		gm.GrannyScript.tag = "granny";
		// The player stays at the origin, so once Granny has a path her straight-line remaining
		// distance is 10.
		gm.GrannyScript.transform.position = new Vector3 (10, 0, 0);

		var music = Make<Music> ("Music", null);
		// Each public AudioSource field of Music gets its own child object, named as the field
		// (for example "levelMusic"), so each sound can be looked up by name.
		foreach (var field in typeof (Music).GetFields ().Where (f => f.FieldType == typeof (AudioSource)))
			field.SetValue (music, Make<AudioSource> (field.Name, music.transform));

		var gui = Make<GP_Gui_Animation> ("GUI", null);
		// Each GUIAnim field gets a hidden child named with the field plus "Anim", such as
		// "DayTaskAnim". MoveIn and MoveOut then show or hide it.
		foreach (var field in typeof (GP_Gui_Animation).GetFields ().Where (f => f.FieldType == typeof (GUIAnim))) {
			var element = Make<GUIAnim> (field.Name + "Anim", gui.transform);
			element.gameObject.SetActive (false);
			field.SetValue (gui, element);
		}
		// Children of the day-task element: a background and the "day" and "task" Texts that the
		// start-of-level test reads.
		Make ("background", gui.DayTask.transform);
		Make<Text> ("day", gui.DayTask.transform);
		Make<Text> ("task", gui.DayTask.transform);
		Make<DayTask> ("DayTask", null).Task = Enumerable.Range (1, 10).Select (d => "Task of day " + d).ToArray ();
		Make<Ads> ("Ads", null).tag = "ads";

		var door = Make<DoorScript> ("door", null, typeof (AudioSource), typeof (Animation), typeof (NavMeshObstacle), typeof (BoxCollider));
		(door.openSound, door.closeSound) = Clips ("door");
		(door.doorstatus_open, door.doorstatus_close) = ("door_open", "door_close");
		// The door's obstacle starts off. The blocker test checks that touching the blocker turns
		// it on.
		door.GetComponent<NavMeshObstacle> ().enabled = false;
		var draz = Make<Draz> ("draz", null, typeof (AudioSource), typeof (Animation), typeof (BoxCollider));
		(draz.openSound, draz.closeSound) = Clips ("draz");
		var closet = Make<ClosetDoor> ("closet", null, typeof (AudioSource), typeof (Animation), typeof (BoxCollider));
		(closet.openSound, closet.closeSound) = Clips ("closet");
		(closet.doorOpenName, closet.doorCloseName) = ("closet_open", "closet_close");
		var electricDoor = Make<ElecticDoor> ("electricdoor", null, typeof (AudioSource), typeof (BoxCollider));
		// This clip is the one the electric-door test expects to be playing once the level starts.
		electricDoor.GetComponent<AudioSource> ().clip = new AudioClip { name = "electric buzz" };

		// World items: the first seven Items (key through carbattery), brunnsvev, three objects
		// named "battery", needle and puzzle. Each has a BoxCollider so that "touch" has a
		// collider to pass. Program.Find prefers a shown object, so after one battery is picked
		// and hidden, the next touch reaches another.
		foreach (string item in Items.Take (7).Append ("brunnsvev").Concat (Enumerable.Repeat ("battery", 3)).Append ("needle").Append ("puzzle"))
			Make (item, null, typeof (BoxCollider));
		var table = Make ("table", null, typeof (BoxCollider));
		table.tag = "table";
		// PlayerColliderScript takes child 0 of a "table"-tagged object as its camera, so this
		// must stay the table's first child.
		Hidden ("TableCamera", table.transform, typeof (Camera));
		Make ("plank", null, typeof (plankhit), typeof (BoxCollider));
		Make<powerbox> ("powerbox", null, typeof (BoxCollider)).electricDoor = electricDoor;
		// A template kept under the hidden Props parent. Hitting the wooden box spawns a shown
		// clone of it.
		var broken = Make ("brokenbox", props.transform);
		Make<destruction> ("woodbox", null, typeof (BoxCollider)).brokenBox = broken;
		Make ("trap", null, typeof (Trap), typeof (Animation), typeof (BoxCollider));
		var computer = Make ("computer", null, typeof (BoxCollider));
		computer.tag = "computer";
		Make ("scareface", computer.transform).SetActive (false);
		Make ("screen", computer.transform).SetActive (false);
		var blocker = Make<NavMeshController> ("blocker", null, typeof (BoxCollider));
		(blocker.isactive, blocker.Door) = (true, door.gameObject);
		Make ("bullet", null, typeof (BulletsDamage), typeof (Rigidbody), typeof (BoxCollider));
	}

	/// <summary>
	/// The new GameObject registers itself as a root. SetParent with a parent takes it out of the
	/// roots again, while a null parent leaves it a root.
	/// </summary>
	static GameObject Make (string name, Transform parent, params Type[] components)
	{
		var g = new GameObject (name);
		g.transform.SetParent (parent);
		foreach (Type type in components)
			g.AddComponent (type);
		return g;
	}

	/// <summary>
	/// The T type is put first, so GetComponent&lt;T&gt; returns that component. For example,
	/// Make&lt;Granny&gt; with NavMeshAgent adds Granny and then the agent.
	/// </summary>
	static T Make<T> (string name, Transform parent, params Type[] components) where T : Component => Make (name, parent, components.Prepend (typeof (T)).ToArray ()).GetComponent<T> ();

	static GameObject Hidden (string name, Transform parent, params Type[] components)
	{
		var g = Make (name, parent, components);
		g.SetActive (false);
		return g;
	}

	/// <summary>
	/// Clip names are the object name plus " open" or " close", which AudioSource.Play records as
	/// "sound door open".
	/// </summary>
	static (AudioClip, AudioClip) Clips (string thing) => (new AudioClip { name = thing + " open" }, new AudioClip { name = thing + " close" });

	// One hidden object, named as its field, for each GameObject field of an Inspector group.
	static T Fill<T> (T group, GameObject canvas)
	{
		// Every public field of the group is set, so each one must accept a GameObject.
		foreach (var field in typeof (T).GetFields ())
			field.SetValue (group, Hidden (field.Name, canvas.transform));
		return group;
	}
}
