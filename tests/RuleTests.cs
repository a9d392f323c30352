/*
 * Checks BlindWalker's rules in two ways: its text helpers (Wrap, CountLines, Word, Sentence,
 * Paragraph) are called directly, and its in-game branches are reached by playing frames through
 * Play. The played tests build a level with Play.Ready or Play.EnterRoom, place a prefab tile
 * north of the player at Play.away, and hold an arrow for some frames. They then read the footnote
 * and record arrays, the Paragraph label or tagged objects. Ready leaves two footnote entries, so
 * later counts are measured from that base.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the game rests on.
public class RuleTests
{
	[Fact]
	public void WrapKeepsWhatFitsBreaksAtTheLastSpaceAndCutsRuns()
	{
		// Text shorter than the width comes back unchanged, with no newline added.
		Assert.Equal("It was pitch black.", BlindWalker.Wrap("It was pitch black.", 64));
		string word = "abcdefghi";
		string six = string.Join(" ", Enumerable.Repeat(word, 6));
		// Six nine-letter words joined by spaces take 59 columns, and one more word would reach
		// 69, so the break falls at the last space and every line ends in a newline.
		Assert.Equal(six + "\n" + six + "\n", BlindWalker.Wrap(six + " " + six, 64));
		string column = new string('a', 64);
		// A line of exactly 64 characters still fits, so only the b moves down.
		Assert.Equal(column + "\nb\n", BlindWalker.Wrap(column + " b", 64));
		// A run with no space is cut at 64, and the next line starts at the cut.
		Assert.Equal(new string('1', 64) + "\n" + new string('2', 64) + "\n2\n", BlindWalker.Wrap(new string('1', 64) + new string('2', 65), 64));
	}

	[Fact]
	public void CountLinesCountsSegments()
	{
		Assert.Equal(1, BlindWalker.CountLines("one"));
		// The text wraps to 64 a's, then six a's and b, and ends in a newline, so the empty
		// segment after it makes 3.
		Assert.Equal(3, BlindWalker.CountLines(BlindWalker.Wrap(new string('a', 70) + " b", 64)));
	}

	[Fact]
	public void FormatTimerShowsMinutesSecondsAndHundredths()
	{
		BlindWalker walker = Play.Load(1);
		// 75.255 seconds is 1 minute, 15 seconds and 25 hundredths.
		walker.startTime = Time.time - 75.255f;
		Assert.Equal("01:15:25", walker.FormatTimer());
		// 6000.255 seconds is 100 minutes, so minutes are not limited to two digits.
		walker.startTime = Time.time - 6000.255f;
		Assert.Equal("100:00:25", walker.FormatTimer());
	}

	[Fact]
	public void WordsSentencesAndParagraphsComeFromTheirLists()
	{
		BlindWalker walker = new BlindWalker();
		Assert.Contains((string) walker.Word("Punctuation"), new[] {".", "...", " . . .", "?", "!"});
		Assert.Matches(@"^No \w+\. No \w+\. No \w+\. No \w+\. Only [\w ]+ and [\w ]+\.$", (string) walker.Sentence("Wall"));
		// The sentences are joined by ". ", so eight breaks appear.
		Assert.Equal(8, ((string) walker.Paragraph("Footnote2")).Split(". ").Length - 1);
		// An unknown type has no list.
		Assert.Throws<System.NullReferenceException>(() => walker.Word("Nothing"));
	}

	[Theory]
	[InlineData(55, " - You stumble blindly into another blackened hallway.")]
	[InlineData(45, " - Your eyes begin to adjust to the pitch black space.")]
	[InlineData(25, " - Is that a light or are your eyes playing tricks on you?")]
	[InlineData(15, " - You can feel a breeze in the darkness, an exit maybe.")]
	[InlineData(6, " - The end is near. There can't be much more to this space.")]
	public void RoomNarrationFollowsTheDistanceToTheGoal(float distance, string narration)
	{
		// Each distance falls in a different narration band, from 55 down to 6.
		BlindWalker walker = Play.EnterRoom(1, distance);
		Assert.Contains(Play.Entries(walker.record), line => line.EndsWith(narration));
		// This is two entries more than the same walk in the quiet second gives.
		Assert.Equal(5, walker.footnote.length);
	}

	[Fact]
	public void RoomsAreQuietForASecondAfterABuild()
	{
		BlindWalker walker = Play.Ready();
		// Setting levelTime to now puts the level back inside its first second, so the room adds
		// nothing and the press adds one entry to Ready's two.
		walker.levelTime = Time.time;
		Play.Ahead(walker.room);
		Play.WalkNorth(walker, 2);
		Assert.Equal(3, walker.footnote.length);
	}

	[Fact]
	public void RoomAroundTheStartIsEnteredInTheQuietSecondNotAtTheFirstPress()
	{
		// A room around the player's start from the level's first frames; the press comes later.
		BlindWalker walker = Play.Ready();
		Object.Instantiate(walker.room, walker.transform.position, Quaternion.identity);
		Play.Frames(60);
		int lines = walker.record.length;
		Input.SetAxis("Vertical", 1);
		Play.Frames(1);
		Assert.Equal("It was pitch black.", walker.footnote[walker.footnote.length - 1]);
		// The record grows by the walk line alone, since the room was already entered.
		Assert.Equal(lines + 1, walker.record.length);
		Assert.Matches(@" - You walk 1 pace north\.$", (string) walker.record[lines]);
	}

	[Fact]
	public void LevelTwoParagraphCountsPacesWallsAndProgress()
	{
		BlindWalker walker = Play.Ready(2);
		Play.Ahead(walker.wall);
		Play.WalkNorth(walker, 1);
		Assert.Contains("CHAPTER 2", Play.Label("Paragraph"));
		Assert.Contains("You just bumped into 1 wall.", Play.Label("Paragraph"));
		// The label is wrapped, so newlines are replaced before matching.
		Assert.Contains("You've walked a total of 1 paces", Play.Label("Paragraph").Replace("\n", " "));
		// The player releases the arrow, steps back for one frame, then walks north again to bump
		// the same wall a second time.
		Input.SetAxis("Vertical", 0);
		Play.Frames(30);
		Input.SetAxis("Vertical", -1);
		Play.Frames(1);
		Input.SetAxis("Vertical", 1);
		Play.Frames(2);
		Assert.Contains("You just bumped into 2 walls.", Play.Label("Paragraph").Replace("\n", " "));
		Assert.Equal(2, walker.wallCount);

		walker = Play.EnterRoom(2, 35);
		Assert.Contains("You make even more progress.", Play.Label("Paragraph").Replace("\n", " "));
	}

	[Fact]
	public void LevelThreeSpawnsTextsForTheStartPacesAndBumps()
	{
		BlindWalker walker = Play.Ready(3);
		Play.Ahead(walker.wall);
		Play.WalkNorth(walker, 3);
		// 100 at the first press, 20 for the one long bump; the jump to the wall was one pace.
		Assert.Equal(120, GameObject.FindGameObjectsWithTag("Walls").Length);
		// One footsteps text is spawned for the single pace.
		Assert.Single(GameObject.FindGameObjectsWithTag("Footsteps"));
	}

	[Fact]
	public void LevelWithoutItsMonsterIsRebuilt()
	{
		BlindWalker walker = Play.Ready();
		GameObject wall = GameObject.FindWithTag("Wall");
		float built = walker.levelTime;
		// The rebuilt level rolls no monster either: it is rebuilt again, with no error.
		walker.monster = walker.room;
		Object.Destroy(GameObject.FindWithTag("Monster"));
		string log = Play.Logged(2);
		Assert.Contains("Restarting level...", log);
		Assert.DoesNotContain("Exception", log);
		// A destroyed Unity object compares as false, so the old wall was removed by the rebuild.
		Assert.False(wall);
		Assert.True(walker.levelTime > built);
		// Repeated rebuilds leave a single floor rather than stacking levels.
		Assert.Single(GameObject.FindGameObjectsWithTag("Floor"));
	}

	[Fact]
	public void WallUnderThePlayerIsCleared()
	{
		BlindWalker walker = Play.Ready();
		walker.transform.position = Play.away;
		GameObject wall = (GameObject) Object.Instantiate(walker.wall, Play.away, Quaternion.identity);
		walker.ClearPlayerArea();
		// Destroy takes effect at the end of the frame, so one frame must pass before the check.
		Play.Frames(1);
		Assert.False(wall);
	}
}
