// The host's part: builds the game's two levels in code, as the Unity scenes hold them, and plays them from
// commands read one a line on standard input (README.md lists them). Points are given as seen on the
// 1280 x 800 screen, origin top-left, and turned into Unity's mouse coordinates, origin bottom-left.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		// Both levels are registered as builder methods keyed by name before anything loads, so
		// the starting load and the "level" command can find them by that name.
		Application.levels["game"] = BuildGame;
		Application.levels["menu"] = BuildMenu;
		// The first argument picks the starting level, "game" when none is given, and one frame
		// runs before any command is read.
		Application.LoadLevel(args.Length > 0 ? args[0] : "game");
		Application.Frame();
		string line;
		// Empty entries are dropped, so runs of spaces still give one word per token; the loop
		// ends when standard input does.
		while ((line = Console.ReadLine()) != null)
			Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}

	static void BuildGame () {
		GameObject camera = MainCamera(new Vector3(-817, 95, -1180));
		camera.AddComponent<AudioSource>();
		camera.AddComponent<SmoothFollow>();
		Controller controller = camera.AddComponent<Controller>();
		controller.cube = new GameObject("cube");
		controller.machine1 = new GameObject("machine");
		controller.machine1.transform.position = new Vector3(-804, 151, 1186.8f);
		controller.machine2 = new GameObject("machine2");
		controller.emptypoint = new GameObject("emptypoint");
		controller.cam = new GameObject("cam");
		controller.gameover = new GameObject("gameover");
		controller.gameover.SetActive(false);
		controller.gamepaused = new GameObject("gamepaused");
		controller.gamepaused.SetActive(false);
		// Hit looks for "ball(Clone)", not "ball", so the ball in play is expected to be a copy of
		// this one.
		controller.ball_pre = new GameObject("ball") { isPrefab = true };
		controller.ball_pre.transform.position = new Vector3(-805, 80, -1100);
		controller.ball_pre.AddComponent<BowlingBall>();
		controller.ball_pre.AddComponent<Rigidbody>().mass = 10;
		controller.ball_pre.AddComponent<Collider>();
		controller.pin_pre = new GameObject("pins") { isPrefab = true };
		// The ten pins are named pin1 to pin10 and stand with an x angle of 270; Hit lays a pin
		// down by setting that angle to 0.
		for (int number = 1; number <= 10; number++) {
			GameObject pin = new GameObject("pin" + number);
			pin.transform.parent = controller.pin_pre.transform;
			pin.transform.localEulerAngles = new Vector3(270, 0, 0);
			pin.AddComponent<Rigidbody>();
			pin.AddComponent<Collider>();
		}
		// Each public Controller field of a texture, texture array, clip, style or material type
		// gets a placeholder named after the field; an array field f gets ten textures, f0 to f9.
		foreach (var field in typeof(Controller).GetFields()) {
			if (field.FieldType == typeof(Texture) || field.FieldType == typeof(Texture2D))
				field.SetValue(controller, new Texture2D(256, 128) { name = field.Name });
			else if (field.FieldType == typeof(Texture[]))
				field.SetValue(controller, Enumerable.Range(0, 10).Select(i => (Texture)new Texture2D(256, 128) { name = field.Name + i }).ToArray());
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(controller, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(GUIStyle))
				field.SetValue(controller, new GUIStyle { name = field.Name });
			else if (field.FieldType == typeof(Material))
				field.SetValue(controller, new Material { name = field.Name });
		}
		// Ads are not rebuilt: the game only broadcasts to this object.
		new GameObject("alladscalling");
		// This collider is what Hit passes as the trigger when a roll names no pin.
		new GameObject("end").AddComponent<Collider>();
		// The coinscollector Update only runs while the component sits on a scene object.
		new GameObject("coins").AddComponent<coinscollector>();
	}

	static void BuildMenu () {
		// The fly-through starts where its last leg ends.
		MainCamera(new Vector3(-440, 100, -2350)).AddComponent<cam_move>();
		GameObject music = new GameObject("music");
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		music.AddComponent<MusicToggle>();
		new GameObject("ball").AddComponent<ball_rot_menu>();
	}

	/// <summary>
	/// Both levels' cameras come from here, and the "screen" and "send" commands reach them through
	/// Camera.main.
	/// </summary>
	static GameObject MainCamera(Vector3 position) {
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = position;
		camera.transform.localEulerAngles = new Vector3(5, 0, 0);
		camera.AddComponent<Camera>();
		return camera;
	}

	static void Run(string[] words) {
		if (words.Length == 0)
			return;
		switch (words[0]) {
			case "drag":
				// drag presses at the first point, moves in ten held steps, the last of which
				// lands on the second point, and releases there: from (0,0) to (100,0) moves 10 a
				// step, 12 frames in all.
				Vector3 from = Point(words, 1), to = Point(words, 3);
				Mouse(true, from);
				for (int step = 1; step <= 10; step++)
					Mouse(true, from + (to - from) * (step / 10f));
				Mouse(false, to);
				break;
			case "click":
				// click presses and releases at the same point, one frame each.
				Mouse(true, Point(words, 1));
				Mouse(false, Point(words, 1));
				break;
			case "key":
				// The key name must match a KeyCode member exactly, or Enum.Parse throws.
				Input.keyReleased = Enum.Parse<KeyCode>(words[1]);
				Application.Frame();
				break;
			case "tilt":
				// tilt sets only the x axis and runs no frame, and the value holds until the next
				// tilt.
				Input.acceleration = new Vector3(Number(words[1]), 0, 0);
				break;
			case "hit":
				Hit(words.Skip(1).ToArray());
				Application.Frame();
				break;
			case "wait":
				// Seconds become frames at 60 a second: "wait 0.5" runs 30 frames, and zero or a
				// negative time runs none.
				for (int frame = (int)Math.Round(Number(words[1]) * 60); frame > 0; frame--)
					Application.Frame();
				break;
			case "screen":
				Transform camera = Camera.main.transform;
				Console.WriteLine("camera " + camera.position + " rotation " + camera.localEulerAngles);
				Console.WriteLine(string.Join(" | ", GUI.items));
				foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
					if (source.clip != null && !source.mute && !AudioListener.pause)
						Console.WriteLine("playing: " + source.clip.name);
				break;
			case "where":
				GameObject found = GameObject.Find(words[1]);
				Console.WriteLine(words[1] + " " + (found == null ? "is not in the scene" : found.transform.position.ToString()));
				break;
			case "pref":
				// A value that parses as an integer is stored as an int and any other value as a
				// string; with no value, the string is printed unless it is empty, in which case
				// the int is printed.
				if (words.Length > 2 && int.TryParse(words[2], out int value))
					PlayerPrefs.SetInt(words[1], value);
				else if (words.Length > 2)
					PlayerPrefs.SetString(words[1], words[2]);
				else
					Console.WriteLine(words[1] + " = " + (PlayerPrefs.GetString(words[1]) != "" ? PlayerPrefs.GetString(words[1]) : PlayerPrefs.GetInt(words[1]).ToString()));
				break;
			case "send":
				// In the game level this camera object carries the Controller, so the message
				// reaches its methods.
				Camera.main.gameObject.SendMessage(words[1]);
				break;
			case "level":
				Application.LoadLevel(words[1]);
				Application.Frame();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	// What Unity's physics would report: the pins topple and the ball touches the first of them, or with no pin
	// the ball reaches the trigger at the lane's end.
	static void Hit(string[] numbers) {
		GameObject ball = GameObject.Find("ball(Clone)");
		// Numbers with no matching pin are dropped, and toppling keeps each pin's y and z angles.
		GameObject[] pins = numbers.Select(number => GameObject.Find("pin" + number)).Where(pin => pin != null).ToArray();
		foreach (GameObject pin in pins)
			pin.transform.localEulerAngles = new Vector3(0, pin.transform.localEulerAngles.y, pin.transform.localEulerAngles.z);
		// With no numbers the ball gets the end trigger; otherwise only the first pin found is
		// reported as struck, so "hit 3 7" topples pin3 and pin7 and collides with pin3, and
		// nothing is sent if no named pin exists.
		if (numbers.Length == 0)
			ball.SendMessage("OnTriggerEnter", GameObject.Find("end").GetComponent<Collider>());
		else if (pins.Length > 0)
			ball.SendMessage("OnCollisionEnter", new Collision { collider = pins[0].GetComponent<Collider>() });
	}

	static void Mouse(bool held, Vector3 point) {
		// Held state and position are set before the frame, so scripts see both on that frame.
		Input.mouseHeld = held;
		Input.mousePosition = point;
		Application.Frame();
	}

	/// <summary>
	/// y is flipped from the top-left origin: with Screen.height 800, (640, 100) becomes (640,
	/// 700).
	/// </summary>
	static Vector3 Point(string[] words, int index) => new Vector3(Number(words[index]), Screen.height - Number(words[index + 1]), 0);

	/// <summary>
	/// The invariant culture makes "0.5" parse with a dot whatever the machine's locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
