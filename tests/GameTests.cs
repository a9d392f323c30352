/*
 * Plays the game's scenes through the Play helpers and checks what a player would see: label text,
 * the walker's record and footnote lists, and the objects left in the scene. Input, the scene
 * list, the clock and the quit flag are all static. Every test therefore starts from a Play call
 * that sets up a scene, then sets input and runs frames, with each frame advancing the clock by
 * 0.02 seconds.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does, each played from its scene as a player would play it.
public class GameTests
{
	[Fact]
	public void TitleShowsItsTextStartsTheGameAndQuits()
	{
		Play.Load(0);
		Play.Frames(1);
		Assert.Equal(Title.text, Play.Label("Title"));
		// Quit is read during a frame, so the flag is only set after the next RunFrame.
		Input.SetButton("Quit", true);
		Play.Frames(1);
		Assert.True(Application.hasQuit);
		// Buttons stay down until they are set up again, so Quit is released before Start.
		// Otherwise the title would see both buttons held.
		Input.SetButton("Quit", false);
		Input.SetButton("Start", true);
		Play.Frames(1);
		Assert.NotNull(GameObject.FindWithTag("Player"));
		// Loading a level clears the scene, and Find only searches active scene objects, so the
		// title label is gone after Start.
		Assert.Null(GameObject.Find("Title"));
	}

	[Fact]
	public void LevelStartBuildsTheMazeAndFillsTheLog()
	{
		BlindWalker walker = Play.Ready();
		Assert.Equal(0, walker.transform.position.z);
		Assert.Single(GameObject.FindGameObjectsWithTag("Floor"));
		Vector3 floor = GameObject.FindWithTag("Floor").transform.localScale;
		string[] tiles = {"Wall", "Room", "Goal", "Monster"};
		Assert.All(tiles.SelectMany(GameObject.FindGameObjectsWithTag).Select(t => t.transform.position), p =>
		{
			// Tiles sit on a 10-unit grid from the origin. The floor's scale times 10 is the
			// maze's width and depth, so a scale of 8 allows cells 0 to 70.
			Assert.True(p.x % 10 == 0 && p.z % 10 == 0 && p.x >= 0 && p.z >= 0);
			Assert.True(p.x < floor.x * 10 && p.z < floor.z * 10);
		});
		Assert.True(GameObject.FindGameObjectsWithTag("Goal").Length <= 1 && GameObject.FindGameObjectsWithTag("Monster").Length <= 1);
		// Row z=0 is the first: south of the player stands a fence.
		Physics.Raycast(walker.transform.position, new Vector3(0, 0, -1), out RaycastHit hit, 200);
		// Instantiate names each copy after its prefab with "(Clone)". The ray skips the player's
		// own box because it holds the ray's origin.
		Assert.Equal("Fence(Clone)", hit.transform.gameObject.name);
		Assert.Equal(16, walker.record.length);
		Assert.StartsWith("IT IS PITCH BLACK", (string) walker.record[0]);
		Assert.All(Play.Entries(walker.record).Skip(1), line => Assert.Equal(" ", line));
		Assert.StartsWith(new string('1', 64) + "\n" + new string('2', 64) + "\n", (string) walker.footnote[0]);
		Assert.Equal("Press any arrow key to begin reading this dark, text-based game.", walker.footnote[1]);
		Assert.Equal(" ", walker.record2[0]);
	}

	[Fact]
	public void LabelsShowTheNewestSixteenLinesFootnoteAndParagraph()
	{
		BlindWalker walker = Play.Ready();
		Assert.StartsWith("IT IS PITCH BLACK", Play.Label("Line1"));
		Assert.Equal(" ", Play.Label("Line16"));
		Assert.Equal("Press any arrow key to begin reading this dark, text-based game.", Play.Label("Footnote"));
		Assert.Equal(" ", Play.Label("Paragraph"));
		walker.record.Push("older");
		walker.record.Push("newest");
		walker.footnote.Push("a footnote");
		walker.record2.Push("a paragraph");
		// The labels only take the pushed entries after a frame has run.
		Play.Frames(1);
		Assert.Equal(" ", Play.Label("Line1"));
		Assert.Equal("older", Play.Label("Line15"));
		Assert.Equal("newest", Play.Label("Line16"));
		Assert.Equal("a footnote", Play.Label("Footnote"));
		Assert.Equal("a paragraph", Play.Label("Paragraph"));
	}

	[Fact]
	public void HeldArrowLightsItsKey()
	{
		Play.Load(1);
		Play.Frames(1);
		Input.SetAxis("Horizontal", -1);
		Play.Frames(1);
		// Only the held direction's light differs; the others keep the same resting value.
		Assert.Equal(2, Intensity("Left Key Point"));
		Assert.Equal(0.15f, Intensity("Right Key Point"));
		Assert.Equal(0.15f, Intensity("Up Key Point"));
		Assert.Equal(0.15f, Intensity("Down Key Point"));
	}

	[Fact]
	public void FirstPressAfterNoInputStartsTheWalk()
	{
		BlindWalker walker = Play.Ready();
		Play.WalkNorth(walker, 2);
		Assert.Equal(3, walker.footnote.length);
		Assert.Equal("It was pitch black.", walker.footnote[2]);
		Assert.True(walker.transform.position.z > Play.away.z);
	}

	[Fact]
	public void SightLinesOpenAndGapsFill()
	{
		BlindWalker walker = Play.Settled();
		Vector3 player = walker.transform.position;
		Vector3 goal = GameObject.FindWithTag("Goal").transform.position;
		Vector3 monster = GameObject.FindWithTag("Monster").transform.position;
		GameObject[] walls = GameObject.FindGameObjectsWithTag("Wall");
		foreach (Vector3[] line in new[] {new[] {player, goal}, new[] {player, monster}, new[] {monster, goal}})
		{
			for (float t = 0; t <= 1; t += 0.01f)
			{
				Vector3 point = line[0] + (line[1] - line[0]) * t;
				// A wall's cell is 10 wide, so a sample within 4.9 of its centre on both x and z
				// lies inside that wall.
				Assert.DoesNotContain(walls, w => Math.Abs(w.transform.position.x - point.x) < 4.9f && Math.Abs(w.transform.position.z - point.z) < 4.9f);
			}
		}

		// FillGaps put rooms where the rays cleared tiles: no cell but the player's shows the floor.
		Vector3 size = GameObject.FindWithTag("Floor").transform.localScale;
		for (int x = 0; x < size.x * 10; x += 10)
		{
			for (int z = 0; z < size.z * 10; z += 10)
			{
				// Each ray starts at height 20 above a cell centre. It hits the top of any 10-high
				// tile, room triggers included, before it reaches the floor's top at height 0.
				Physics.Raycast(new Vector3(x, 20, z), new Vector3(0, -1, 0), out RaycastHit hit, 100);
				Assert.True(hit.transform.tag != "Floor" || (x == player.x && z == player.z));
			}
		}
	}

	[Fact]
	public void WalkingNarratesEachPace()
	{
		BlindWalker walker = Play.Ready();
		Play.WalkNorth(walker, 1);
		Assert.Matches(@"^\d\d:\d\d:\d\d - You walk 1 pace north\.$", (string) walker.record[walker.record.length - 1]);
		int lines = walker.record.length;
		// Two frames are 0.04 seconds, yet they add exactly one line and bring the pace count to
		// 2.
		Play.Frames(2);
		Assert.Equal(lines + 1, walker.record.length);
		Assert.Equal(2, walker.tempPaceCount);
		Assert.Matches(@"^\d\d:\d\d:\d\d - ", (string) walker.record[walker.record.length - 1]);
	}

	[Fact]
	public void BumpingAWallIsNarratedAndSoIsLeavingIt()
	{
		BlindWalker walker = Play.Ready();
		Play.Ahead(walker.wall);
		Play.WalkNorth(walker, 3);
		string bump = (string) walker.record[walker.record.length - 1];
		Assert.Matches(@"^\d\d:\d\d:\d\d - No ", bump);
		Assert.Contains(" Only ", bump.Replace("\n", " "));
		// The bump leaves the walker where it started on z.
		Assert.Equal(Play.away.z, walker.transform.position.z);
		Input.SetAxis("Vertical", 0);
		// The axis is set to 0 and held for 30 frames, 0.6 seconds, before the opposite arrow is
		// pressed.
		Play.Frames(30);
		Input.SetAxis("Vertical", -1);
		Play.Frames(1);
		Assert.Contains(Play.Entries(walker.record).TakeLast(2), line => line.EndsWith(" - You slowly move back, away from the wall."));
	}

	[Fact]
	public void EnteringARoomIsNarratedByDistanceAndTheMonsterStopsTheWalk()
	{
		BlindWalker walker = Play.EnterRoom(1, 35);
		Assert.Contains(Play.Entries(walker.record), line => line.EndsWith(" - The ground slopes forward as if propelling you onward."));
		Assert.EndsWith(" - The ground sloped forward here. I couldn't get back up.", (string) walker.footnote[walker.footnote.length - 2]);
		Assert.EndsWith("\n", (string) walker.footnote[walker.footnote.length - 1]);
		// The monster prefab is kept out of the scene, so only this clone can be found. It is
		// placed 15.5 units north of the start.
		UnityEngine.Object.Instantiate(walker.monster, Play.away + new Vector3(0, 0, 15.5f), Quaternion.identity);
		// 170 frames are 3.4 seconds of game time.
		Play.Frames(170);
		// The first pace, the first after the room, and the first after the monster.
		Assert.Equal(3, Play.Entries(walker.record).Count(line => line.EndsWith(" - You walk 1 pace north.")));
	}

	[Fact]
	public void ReachingTheGoalEndsAndRebuildsTheLevel()
	{
		BlindWalker walker = Play.Ready();
		GameObject goal = GameObject.FindWithTag("Goal");
		// The goal is moved 5.5 units north of the start, so three paces reach its trigger.
		goal.transform.position = Play.away + new Vector3(0, 0, 5.5f);
		Play.WalkNorth(walker, 3);
		int end = Play.Entries(walker.record).FindIndex(line => line.EndsWith(" - It seems like you might make it out somehow..."));
		Assert.True(end > 0);
		Assert.All(Play.Entries(walker.record).Skip(end + 1).Take(21), line => Assert.Equal(" ", line));
		Assert.StartsWith("This is only the first expedition.", (string) walker.footnote[walker.footnote.length - 1]);
		// The implicit bool is false once the frame's destroys, or a level load, have marked the
		// goal destroyed.
		Assert.False(goal);
		// The new level waits for the arrow to be let go and pressed again.
		Assert.Equal(0, walker.transform.position.z);
		Play.Frames(2);
		Assert.Equal(0, walker.transform.position.z);
	}

	[Fact]
	public void EscapeQuits()
	{
		Play.Load(1);
		Play.Frames(1);
		Input.SetKey(KeyCode.Escape, true);
		Play.Frames(1);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void FloatingTextSinksInThenRisesOut()
	{
		Renderer text = FirstFootsteps();
		Vector3 start = text.transform.position;
		Assert.InRange(start.x, 30, 60);
		Assert.Equal(70, start.y);
		Assert.InRange(start.z, 40, 50);
		Assert.Equal(0, text.material.color.a);
		// 75 frames are 1.5 seconds of game time. The text should then be near height 60 and
		// almost fully shown.
		Play.Frames(75);
		Assert.InRange(text.transform.position.y, 59.5f, 60.5f);
		Assert.InRange(text.material.color.a, 0.95f, 1);
		// After 230 frames in all, 4.6 seconds, it should be at 80 to three decimals and fully
		// faded.
		Play.Frames(155);
		Assert.Equal(80, text.transform.position.y, 3);
		Assert.Equal(0, text.material.color.a);
	}

	[Fact]
	public void TextureLoaderPutsAPictureOfItsFolderOnTheText()
	{
		Renderer text = FirstFootsteps();
		// LoadAll names each texture after its file in Resources/Footsteps, without the extension.
		Assert.Contains(text.material.mainTexture.name, new[] {"step1", "step2"});
	}

	[Fact]
	public void TestScriptLogsAParagraphEachFrame()
	{
		Play.Load(2);
		// Debug.Log writes to standard error. Splitting on NewLine with empty entries removed
		// leaves one paragraph per frame.
		string[] paragraphs = Play.Logged(2).Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(2, paragraphs.Length);
		// Counting the ". " separators gives the sentences between the first and the last, so "A.
		// B. C." counts 2.
		Assert.All(paragraphs, p => Assert.InRange(p.Split(". ").Length - 1, 4, 6));
	}

	// Level 3: the first pace spawns a footsteps text; one frame on, it has started.
	private static Renderer FirstFootsteps()
	{
		BlindWalker walker = Play.Ready(3);
		Play.WalkNorth(walker, 1);
		// The axis is released so the next frame does not start another pace.
		Input.SetAxis("Vertical", 0);
		Play.Frames(1);
		return (Renderer) Assert.Single(GameObject.FindGameObjectsWithTag("Footsteps")).GetComponent(typeof(Renderer));
	}

	private static float Intensity(string key)
	{
		// Find returns only active objects, so this throws if the key's object is inactive.
		return ((Light) GameObject.Find(key).GetComponent(typeof(Light))).intensity;
	}
}
