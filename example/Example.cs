// Does the Unity player's part on the stand-in engine. It builds scenes 1 (main menu),
// 2 (bus picker) and 3 (level) from the game's scripts, starts at scene 1 on Android and plays the
// commands read from standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example {
	/// <summary>
	/// Each simulated frame advances the clock by 0.1 s; every command that acts runs at least one
	/// frame, so the scripts react before the next command.
	/// </summary>
	const float frame = 0.1f;

	/// <summary>
	/// Runs commands until standard input ends, when ReadLine returns null.
	/// </summary>
	public static void Main () {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// Builds the menu and runs one frame, so the menu scripts' Start methods run and print before
	/// the first command; GameTests calls this to reset the scene.
	/// </summary>
	public static void Start () {
		// Indexed by scene number, so index 0 is left null and only scenes 1 to 3 can be loaded.
		Player.builders = new Action[] { null, MainMenu, BusPicker, Level };
		Application.platform = RuntimePlatform.Android;
		Player.Load(1);
		Player.Frame(frame);
	}

	public static void Run (string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Find sees only active objects, so a hidden or unknown name leaves target null and the
		// guarded cases below give way to the unknown-object case.
		var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		// Only the level scene has a bus, so elsewhere trigger, hit and leave fall to the
		// unknown-object case.
		var bus = GameObject.Find("bus");
		switch (words[0]) {
		case "click" when target != null:
			Input.mousePosition = target.transform.position - Camera.main.transform.position;
			Input.mouseButtonDown = true;
			Player.Frame(frame);
			break;
		case "key" when words.Length > 1 && words[1] == "escape":
			Input.keyUp = KeyCode.Escape;
			Player.Frame(frame);
			break;
		case "trigger" when target != null && bus != null:
			bus.SendMessage("OnTriggerEnter", target.collider);
			Player.Frame(frame);
			break;
		case "hit" when target != null && bus != null:
			bus.SendMessage("OnCollisionEnter", new Collision { collider = target.collider });
			Player.Frame(frame);
			break;
		case "leave" when target != null && bus != null:
			bus.SendMessage("OnCollisionExit", new Collision { collider = target.collider });
			Player.Frame(frame);
			break;
		case "wait":
			// Rounds the seconds to whole frames: wait 1.5 runs 15 frames. A number must follow
			// wait; without one, words[1] throws.
			for (int i = (int)Math.Round(Number(words[1]) / frame); i > 0; i--) Player.Frame(frame);
			break;
		case "pref":
			PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			break;
		case "show":
			// Lists every object, inactive ones included, in creation order; Skip(1) leaves out
			// the Transform that each GameObject adds first.
			foreach (var o in Player.objects)
				Console.WriteLine(o.name + " [" + o.tag + "] " + (o.activeSelf ? "active " : "inactive ") + o.transform.position
					+ string.Concat(o.components.Skip(1).Select(c => ", " + c.GetType().Name + State(c))));
			break;
		case "bez":
			// Reads start, end and control points as x,y,z triples, then t from the fifth word:
			// bez 0,0,0 4,0,0 2,4,0 0.5 prints point (2.0, 2.0, 0.0) and velocity (4.0, 0.0, 0.0).
			var p = words.Skip(1).Take(3).Select(w => w.Split(',').Select(Number).ToArray()).Select(v => new Vector3(v[0], v[1], v[2])).ToArray();
			float t = Number(words[4]);
			Console.WriteLine("point " + QuadBez.Interp(p[0], p[1], p[2], t) + " velocity " + QuadBez.Velocity(p[0], p[1], p[2], t));
			QuadBez.GizmoDraw(p[0], p[1], p[2], t);
			break;
		// Reached only when the guarded case for the same word failed, because the switch tries
		// its case labels in order.
		case "click": case "trigger": case "hit": case "leave":
			Console.WriteLine("unknown object: " + (words.Length > 1 ? words[1] : ""));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// The invariant culture keeps the dot as the decimal point whatever the machine's locale.
	/// </summary>
	static float Number (string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>
	/// Order matters: SpriteRenderer must come before Renderer, its base class, and Behaviour
	/// catches scripts, cameras and audio sources, which show only whether they are disabled.
	/// </summary>
	static string State (Component c) => c switch {
		Behaviour b => b.enabled ? "" : " disabled",
		TextMesh m => " \"" + m.text + "\"",
		SpriteRenderer s => " " + s.color,
		Renderer r => " texture " + r.material.mainTexture?.name,
		Rigidbody r => r.isKinematic ? " kinematic" : "",
		_ => ""
	};

	/// <summary>
	/// The GameObject constructor adds the object to Player.objects, which is how Find, show and
	/// Raycast see it.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// The collider, a unit box around the position, is what lets a click's ray or a trigger, hit
	/// or leave command reach the object.
	/// </summary>
	static GameObject Solid (string name, float x, float y = 0, float z = 0, string tag = "Untagged") {
		var o = Make(name, x, y, z, tag);
		o.AddComponent<Collider>();
		return o;
	}

	/// <summary>Makes an object named after each field and wires it into that field of the script.</summary>
	static void Wire (MonoBehaviour script, params string[] fields) {
		foreach (var field in fields) script.GetType().GetField(field).SetValue(script, Make(field));
	}

	static void MainMenu () {
		// Camera.main looks for the MainCamera tag, so clicks work only in a scene that has this
		// camera.
		Make("Main Camera", 0, 0, -10, "MainCamera").AddComponent<Camera>();
		var menu = Make("menu").AddComponent<mainmenu>();
		// The buttons sit 2 apart on x, so their unit boxes don't overlap and a click hits only
		// one.
		foreach (var (name, x) in new[] { ("play", -3f), ("moreapps", -1f), ("feedback", 1f), ("exit", 3f) })
			Solid(name, x).AddComponent<SpriteRenderer>();
		menu.moreapps = GameObject.Find("moreapps");
		menu.moreapps.AddComponent<MoreAppsButton>();
		GameObject.Find("feedback").AddComponent<FeedbackButton>();
		var view = Make("menu view", 0, 2, 10).AddComponent<livemenuscript>();
		view.target = Make("bus model", 0, 0, 20);
		view.translateX = 0.1f;
		view.heightOffset = 1;
		var plane = Make("plane", 0, -1, 20);
		plane.AddComponent<Renderer>();
		plane.AddComponent<planetexture>().planetTexture = new Texture { name = "road" };
	}

	static void BusPicker () {
		Make("Main Camera", 0, 0, -10, "MainCamera").AddComponent<Camera>();
		var picker = Make("picker").AddComponent<playerselectionscript>();
		Wire(picker, "textLocked", "prizeObj", "busselect", "red", "yellow", "three", "four", "bar1", "bar2", "bar3", "bar4");
		picker.left = Solid("left", -3);
		picker.right = Solid("right", 3);
		Solid("select", 0, -3);
		picker.prices = Make("prices").AddComponent<TextMesh>();
		picker.totalSCore = Make("totalSCore").AddComponent<TextMesh>();
	}

	static void Level () {
		var camera = Make("Main Camera", 0, 10, -10, "MainCamera");
		camera.AddComponent<Camera>();
		var dialogs = camera.AddComponent<GameDialogs>();
		camera.AddComponent<TimeController>();
		Wire(dialogs, "failedDialog", "successDialog");
		dialogs.failedDialog.SetActive(false);
		dialogs.successDialog.SetActive(false);
		var bus = Make("bus");
		var level = bus.AddComponent<collisiondetector>();
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<AudioSource>().clip = new AudioClip { name = "crash" };
		bus.AddComponent<Collider>();
		// Wire makes these with Make, which adds no colliders; parking and finalpark get theirs
		// below so that trigger can pass one.
		Wire(level, "parking", "finalpark", "speeedcar", "speeedcar2", "speeedcarduplicate", "speeedcarduplicate2", "life1", "life2");
		level.parking.tag = "parking1";
		level.finalpark.tag = "finalpark";
		level.playerLife = new[] { Make("life icon 1"), Make("life icon 2"), Make("life icon 3") };
		level.lifeCount = 3;
		level.failSound = new AudioClip { name = "fail" };
		foreach (var (name, tag, z) in new[] { ("lambor", "lambor", 20f), ("lamborduplicate1", "lambor", 30f), ("porche", "porche", 40f), ("porche2", "porche2", 50f), ("buggati", "buggati", 60f) }) {
			// Each car moves 5 units a second along its facing, +z, which is 0.5 per 0.1 s frame.
			Solid(name, 10, 0, z, tag).AddComponent<CharterScript>().speed = 5;
		}
		// Looked up before it is hidden, since Find ignores inactive objects.
		level.lamborduplicate1 = GameObject.Find("lamborduplicate1");
		// These start inactive, so Find, Raycast and the frame loop skip them until a script
		// activates them.
		foreach (var hidden in new[] { level.finalpark, level.speeedcar, level.speeedcarduplicate, level.life2, level.lamborduplicate1 })
			hidden.SetActive(false);
		level.parking.AddComponent<Collider>();
		level.finalpark.AddComponent<Collider>();
		// Solid obstacles for the hit and leave commands; ground carries the ground tag.
		Solid("cone", 0, 5);
		Solid("ground", 0, -1, 0, "ground");
	}
}
