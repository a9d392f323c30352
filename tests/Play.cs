using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the start does: loads a scene through its builders, steps frames, and holds
// the keys a player would.
public static class Play
{
	// A spot far from every maze, where no sight line reaches.
	public static readonly Vector3 away = new Vector3(500, 0, 500);

	public static BlindWalker Load(int scene, int level = 1)
	{
		Input.SetAxis("Horizontal", 0);
		Input.SetAxis("Vertical", 0);
		Input.SetKey(KeyCode.Escape, false);
		Input.SetButton("Start", false);
		Input.SetButton("Quit", false);
		Application.hasQuit = false;
		Scenes.Register(level);
		Application.LoadLevel(scene);
		return scene == 1 ? Walker : null;
	}

	public static BlindWalker Walker
	{
		get { return (BlindWalker) GameObject.FindWithTag("Player").GetComponent(typeof(BlindWalker)); }
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Application.RunFrame();
		}
	}

	// A level with its goal and monster, so that it is not rebuilt, and frames with no input
	// behind it, so that the first arrow press starts the walk and is narrated: the step after a
	// rebuild counts the player's jump as a pace. A player born on the goal enters it at the
	// first frame, which ends the level at once, and sight lines open at once fill gaps around
	// the grid: those games are played anew.
	public static BlindWalker Ready(int level = 1)
	{
		for (int attempt = 0; attempt < 5; attempt++)
		{
			BlindWalker walker = Load(1, level);
			for (int i = 0; i < 1000 && !(GameObject.FindWithTag("Goal") && GameObject.FindWithTag("Monster")); i++)
			{
				Application.RunFrame();
			}

			Frames(2);
			if (walker.footnote.length == 2 && !walker.filledIn)
			{
				return walker;
			}
		}

		throw new Xunit.Sdk.XunitException("every level ended or opened its sight lines at once");
	}

	// A level 1 whose three sight lines are open and whose gaps are filled; a level that never
	// opens (the player born on the monster) is played anew.
	public static BlindWalker Settled()
	{
		for (int attempt = 0; attempt < 5; attempt++)
		{
			BlindWalker walker = Load(1);
			for (int i = 0; i < 1000 && !Open(walker); i++)
			{
				Application.RunFrame();
			}

			if (Open(walker))
			{
				return walker;
			}
		}

		throw new Xunit.Sdk.XunitException("the sight lines never opened");
	}

	public static bool Open(BlindWalker walker)
	{
		return walker.filledIn && walker.greenFinished && walker.redFinished && walker.blueFinished;
	}

	// A tile of the level's own prefab that touches the player's box to the north at the spot away.
	public static GameObject Ahead(GameObject prefab)
	{
		return (GameObject) UnityEngine.Object.Instantiate(prefab, away + new Vector3(0, 0, 5.5f), Quaternion.identity);
	}

	// The player stands at the spot away from the maze and holds the up arrow for some frames.
	public static void WalkNorth(BlindWalker walker, int frames)
	{
		walker.transform.position = away;
		Input.SetAxis("Vertical", 1);
		Frames(frames);
	}

	// The player walks into a room when the level is more than a second old, the goal that far behind.
	public static BlindWalker EnterRoom(int level, float distance)
	{
		BlindWalker walker = Ready(level);
		Frames(60);
		Ahead(walker.room);
		GameObject.FindWithTag("Goal").transform.position = away - new Vector3(0, 0, distance);
		WalkNorth(walker, 2);
		return walker;
	}

	// What the frames write to standard error, where Debug.Log and the scripts' errors go.
	public static string Logged(int frames)
	{
		StringWriter log = new StringWriter();
		TextWriter error = Console.Error;
		Console.SetError(log);
		Frames(frames);
		Console.SetError(error);
		return log.ToString();
	}

	public static string Label(string name)
	{
		return ((GUIText) GameObject.Find(name).GetComponent(typeof(GUIText))).text;
	}

	public static List<string> Entries(UnityScript.Lang.Array array)
	{
		return Enumerable.Range(0, array.length).Select(i => (string) array[i]).ToList();
	}
}
