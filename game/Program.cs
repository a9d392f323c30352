// The start: the host's part that Unity's scene files, inspector and player window would do. It
// builds the three scenes the scripts expect and runs their frames in real time in the terminal,
// where the labels' text is the screen and the keyboard is the input device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Scenes
{
	// The labels of the scene now loaded, in the order they were made.
	public static List<GUIText> labels = new List<GUIText>();

	public static void Register(int levelNumber)
	{
		Application.RegisterLevel(0, BuildTitle);
		Application.RegisterLevel(1, () => BuildGame(levelNumber));
		Application.RegisterLevel(2, () => new GameObject("Test Script").AddComponent(typeof(TestScript)));
	}

	private static void BuildTitle()
	{
		labels.Clear();
		GameObject start = new GameObject("Start Game");
		start.AddComponent(typeof(CharacterController));
		start.AddComponent(typeof(StartGame));
		Label("Title", new Color(1, 1, 1));
		Title.text = "Press Enter to begin, or Escape to quit.";
	}

	private static void BuildGame(int levelNumber)
	{
		labels.Clear();
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent(typeof(CharacterController));
		BlindWalker walker = (BlindWalker) player.AddComponent(typeof(BlindWalker));
		walker.levelNumber = levelNumber;
		walker.player = player;
		walker.geometry = player;
		walker.lamp = new GameObject("Lamp");
		walker.lamp.AddComponent(typeof(Light));
		// The floor's box has its top corner at its position, 10 by 10 a unit of scale.
		walker.floor = Tile("Floor", new Vector3(5, -0.5f, 5), new Vector3(10, 1, 10), false);
		walker.fence = Tile("Fence", Vector3.zero, new Vector3(1, 1, 1), false);
		walker.fence.transform.localScale = new Vector3(10, 10, 10);
		walker.fence.tag = "Untagged";
		walker.wall = Tile("Wall", Vector3.zero, new Vector3(10, 10, 10), false);
		walker.room = Tile("Room", Vector3.zero, new Vector3(10, 10, 10), true);
		walker.goal = Tile("Goal", Vector3.zero, new Vector3(10, 10, 10), true);
		walker.monster = Tile("Monster", Vector3.zero, new Vector3(10, 10, 10), true);
		walker.footsteps = FloatingText("Footsteps");
		walker.walls = FloatingText("Walls");
		foreach (string key in new string[] {"Up", "Down", "Left", "Right"})
		{
			new GameObject(key + " Key Point").AddComponent(typeof(Light));
		}

		new GameObject("Line Writer").AddComponent(typeof(LineWriter));
		// Older lines are dimmer.
		for (int i = 1; i <= 16; i++)
		{
			Label("Line" + i, new Color(i / 16f, i / 16f, i / 16f));
		}

		Label("Footnote", new Color(0.6f, 0.6f, 0.6f));
		Label("Paragraph", new Color(1, 1, 1));
	}

	// A label: a GUIText, its script and the script's colour.
	private static void Label(string script, Color color)
	{
		GameObject label = new GameObject(script);
		labels.Add((GUIText) label.AddComponent(typeof(GUIText)));
		Component behaviour = label.AddComponent(Type.GetType(script));
		behaviour.GetType().GetField("color").SetValue(behaviour, color);
	}

	private static GameObject Tile(string tag, Vector3 center, Vector3 size, bool isTrigger)
	{
		GameObject tile = GameObject.Prefab(tag);
		tile.tag = tag;
		BoxCollider box = (BoxCollider) tile.AddComponent(typeof(BoxCollider));
		box.center = center;
		box.size = size;
		box.isTrigger = isTrigger;
		return tile;
	}

	// The level 3 texts: a picture from Resources/<folder> that drifts and fades.
	private static GameObject FloatingText(string folder)
	{
		GameObject text = GameObject.Prefab(folder);
		text.tag = folder;
		text.AddComponent(typeof(Renderer));
		text.AddComponent(typeof(TextAnimation));
		((TextureLoader) text.AddComponent(typeof(TextureLoader))).folderName = folder;
		return text;
	}
}

public static class Program
{
	// A terminal reports no key release, so an arrow stays down this long after each press.
	private static readonly TimeSpan hold = TimeSpan.FromSeconds(0.5);
	private static Dictionary<string, DateTime> releases = new Dictionary<string, DateTime>();

	// dotnet run -- [scene] [level]
	public static void Main(string[] args)
	{
		Scenes.Register(args.Length > 1 ? int.Parse(args[1]) : 1);
		Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 0);
		string shown = null;
		while (!Application.hasQuit)
		{
			ReadKeys();
			Application.RunFrame();
			string screen = string.Join("\n", Scenes.labels.Where(l => l.gameObject.active).Select(l => l.text));
			if (screen != shown)
			{
				Console.Clear();
				Console.WriteLine(screen);
				shown = screen;
			}

			Thread.Sleep(20);
		}
	}

	private static void ReadKeys()
	{
		Input.SetButton("Start", false);
		Input.SetButton("Quit", false);
		Input.SetKey(KeyCode.Escape, false);
		while (!Console.IsInputRedirected && Console.KeyAvailable)
		{
			switch (Console.ReadKey(true).Key)
			{
				case ConsoleKey.UpArrow: Press("Vertical", 1); break;
				case ConsoleKey.DownArrow: Press("Vertical", -1); break;
				case ConsoleKey.RightArrow: Press("Horizontal", 1); break;
				case ConsoleKey.LeftArrow: Press("Horizontal", -1); break;
				case ConsoleKey.Enter: Input.SetButton("Start", true); break;
				case ConsoleKey.Escape:
					Input.SetButton("Quit", true);
					Input.SetKey(KeyCode.Escape, true);
					break;
			}
		}

		foreach (KeyValuePair<string, DateTime> release in releases.Where(r => r.Value < DateTime.Now).ToList())
		{
			Input.SetAxis(release.Key, 0);
			releases.Remove(release.Key);
		}
	}

	private static void Press(string axis, float value)
	{
		Input.SetAxis(axis, value);
		releases[axis] = DateTime.Now + hold;
	}
}
