// The start: plays the Unity player's part for the game. It builds each scene from its root prefabs,
// steps frames at a fixed length and reads input commands from standard input or a file:
// wait SECONDS, touch X Y, drag X1 Y1 X2 Y2, tap NAME, back, show, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	public const string FIRST_SCENE = "PreLoading";

	/// <summary>The frames a drag takes to move from its first point to its second.</summary>
	private const int DRAG_FRAMES = 5;

	/// <summary>The root prefabs each scene starts with, in order, from Resources/Scenes/SCENE/.</summary>
	public static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
	{
		{ FIRST_SCENE, new[] { "MusicPlayer", "Camera" } },
		{ "Game", new[] { "MainCamera", "HUDCamera", "LevelDesign", "PassiveSkills", "_GameLoop" } },
	};

	public static int Main(string[] args)
	{
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")))
			Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", "playerprefs.json");
		Start();
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		while (!PlayerLoop.QuitRequested && (line = input.ReadLine()) != null)
			if (!Run(line))
				break;
		return 0;
	}

	/// <summary>Sets the screen and the frame length and loads the first scene.</summary>
	public static void Start()
	{
		Screen.SetResolution(640, 960, true);
		PlayerLoop.FrameLength = 1f / 30f;
		PlayerLoop.SceneBuilder = BuildScene;
		BuildScene(FIRST_SCENE);
	}

	public static void BuildScene(string scene)
	{
		foreach (string root in Scenes[scene])
			PlayerLoop.LoadSceneObject((GameObject)Resources.Load("Scenes/" + scene + "/" + root));
	}

	/// <summary>Runs one command; false on quit.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return true;
		Console.WriteLine("> " + line.Trim());
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait":
				PlayerLoop.Run(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "touch":
				float[] xy = Numbers(argument);
				Touch(new Vector2(xy[0], xy[1]));
				break;
			case "drag":
				float[] points = Numbers(argument);
				Drag(new Vector2(points[0], points[1]), new Vector2(points[2], points[3]));
				break;
			case "tap":
				GameObject target = GameObject.Find(argument);
				if (target == null)
				{
					Console.WriteLine("no active object " + argument);
					break;
				}
				Vector3 point = CameraOf(target.transform).WorldToScreenPoint(target.transform.position);
				if (point.x < 0 || point.x > Screen.width || point.y < 0 || point.y > Screen.height)
					Console.WriteLine(argument + " is off the screen, at " + point.x.ToString("0", CultureInfo.InvariantCulture) + " " + point.y.ToString("0", CultureInfo.InvariantCulture) + "; nothing touched");
				else
					Touch(point);
				break;
			case "back":
				Input.FeedKeyDown(KeyCode.Escape);
				PlayerLoop.Step();
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
		return true;
	}

	/// <summary>The camera an object hangs under (a layer's), else the main camera.</summary>
	private static Camera CameraOf(Transform t)
	{
		for (; t != null; t = t.parent)
			if (t.GetComponent<Camera>() != null)
				return t.GetComponent<Camera>();
		return Camera.main;
	}

	private static float[] Numbers(string argument)
	{
		return argument.Split(' ').Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
	}

	/// <summary>A finger down on the screen point for one frame, then up.</summary>
	private static void Touch(Vector2 position)
	{
		Input.FeedTouch(position, TouchPhase.Began);
		PlayerLoop.Step();
		Input.FeedTouch(position, TouchPhase.Ended);
		PlayerLoop.Step();
	}

	/// <summary>A finger down on the first point, moved to the second over DRAG_FRAMES frames, and up there.</summary>
	private static void Drag(Vector2 from, Vector2 to)
	{
		Input.FeedTouch(from, TouchPhase.Began);
		PlayerLoop.Step();
		for (int i = 1; i <= DRAG_FRAMES; i++)
		{
			Input.FeedTouch(Vector2.Lerp(from, to, (float)i / DRAG_FRAMES), TouchPhase.Moved);
			PlayerLoop.Step();
		}
		Input.FeedTouch(to, TouchPhase.Ended);
		PlayerLoop.Step();
	}

	/// <summary>Prints the open layers and the text of every visible text mesh, with its object's path.</summary>
	private static void Show()
	{
		Console.WriteLine("layers: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<IInputReceivable>().Select(l => l.name)));
		foreach (tk2dTextMesh text in UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>())
			if (!string.IsNullOrEmpty(text.text))
				Console.WriteLine(Path(text.transform) + ": " + text.text.Replace("\n", " / "));
	}

	private static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}
}
