/*
 * Generates random prose and logs it to the Unity console once per frame. Text is built in layers.
 * Word draws a random entry from a word list chosen by a string key. Sentence fills templates with
 * Word results and the cardinalDir and tempPaceCount fields. Paragraph joins several Sentence
 * results. An array is fully built before one entry is drawn, so every Word call in every template
 * runs even though only one template is kept. Values travel as object through Boo runtime helpers
 * and become strings when joined with +.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable] public class
 TestScript : MonoBehaviour
{
	/// <summary>
	/// Both values are inserted as-is into the Step templates, and tempPaceCount is also added to:
	/// with 33, one template prints "33? 34? 35?".
	/// </summary>
	public string cardinalDir; public int tempPaceCount;
	public TestScript()
	{
		// These defaults apply to a new instance; Unity then overwrites serialized fields with
		// values saved on the component, so Inspector edits win.
		this.cardinalDir = "East"; this.tempPaceCount = 33;
	}
	public virtual void Update()
	{
		// Runs every frame, so a fresh paragraph is built and logged each frame. That costs
		// fifteen Sentence calls per frame, because Paragraph builds all three candidates (4 + 5 +
		// 6 sentences) before picking one.
		Debug.Log(Paragraph("Footnote1"));
	}
	/// <summary>
	/// Maps a category key to a fixed word list and returns one entry drawn uniformly at random.
	/// The result is typed object, and callers join it to strings with +, which concatenates.
	/// </summary>
	[Boo.Lang.DuckTyped()] public virtual object Word(object type)
	{
		object list = null;
		// Each branch allocates a fresh array on every call. An entry listed twice, such as
		// "descend" in StepVerb or "tunnel" in StepObject, is drawn twice as often as the others.
		if (RuntimeServices.EqualityOperator(type, "Punctuation")) list = new string[] {
			".",
			"...",
			" . . .",
			"?",
			"!"
		};
		else if (RuntimeServices.EqualityOperator(type, "WallNoun1")) list = new string[] {
			"progress",
			"process",
			"change",
			"time",
			"motion",
			"difference",
			"data",
			"relations",
			"exchange",
			"meaning"
		};
		else if (RuntimeServices.EqualityOperator(type, "WallNoun2")) list = new string[] {
			"stones",
			"granite walls",
			"sedimentations",
			"mineralizations",
			"rockslides",
			"blockages",
			"stoppages",
			"impasses",
			"walls",
			"dead ends"
		};
		else if (RuntimeServices.EqualityOperator(type, "WallAdjective")) list = new string[] {
			"invisible",
			"blind",
			"inky",
			"monolithic",
			"withdrawn",
			"ice cold",
			"unfamiliar",
			"coarse",
			"wet",
			"smooth"
		};
		else if (RuntimeServices.EqualityOperator(type, "WallVerbPresent")) list = new string[] {
			"pushing",
			"pressing",
			"grinding",
			"halting",
			"stopping"
		};
		else if (RuntimeServices.EqualityOperator(type, "WallVerbPast")) list = new string[] {
			"blocked",
			"trapped",
			"stuck",
			"stopped",
			"halted"
		};
		else if (RuntimeServices.EqualityOperator(type, "StepPhenom")) list = new string[] {
			"sound",
			"feeling",
			"sense",
			"sensation",
			"rhythm",
			"crunch",
			"crackle",
			"scent",
			"vision",
			"vibration",
			"tendency",
			"immersion",
			"image",
			"apprehension",
			"prehension"
		};
		else if (RuntimeServices.EqualityOperator(type, "StepAdjective")) list = new string[] {
			"sharp",
			"uneasy",
			"anxious",
			"raw",
			"abstract",
			"noticable",
			"faint",
			"promising",
			"familiar",
			"sober",
			"granite",
			"salted",
			"calcified",
			"pulvarized",
			"mineral",
			"geological",
			"fragmented",
			"aged",
			"natural",
			"crystaline",
			"indifferent",
			"numerous",
			"uncertain",
			"unconcious",
			"barely recognizable",
			"inate",
			"withdrawn",
			"exhausted",
			"aloof",
			"indisposed",
			"dark",
			"monolithic",
			"abysmal",
			"abstruse",
			"deepening",
			"black",
			"abyssal",
			"requisite",
			"alien",
			"unknown"
		};
		else if (RuntimeServices.EqualityOperator(type, "StepObject")) list = new string[] {
			"pebble",
			"earth",
			"dust",
			"stone",
			"path",
			"gravel",
			"sand",
			"rock",
			"darkness",
			"tunnel",
			"code",
			"parser",
			"processes",
			"procedure",
			"algorithm",
			"text",
			"game",
			"computer",
			"circuitry",
			"electricity",
			"marriage",
			"family",
			"life",
			"future",
			"plan",
			"mortgage",
			"portfolio",
			"house",
			"country",
			"film",
			"step",
			"event",
			"action",
			"process",
			"procedure",
			"twist",
			"path",
			"cave",
			"cavern",
			"tunnel"
		};
		else if (RuntimeServices.EqualityOperator(type, "StepObjects")) list = new string[] {
			"pebbles",
			"earth",
			"dust",
			"stones",
			"paths",
			"gravel",
			"sand",
			"rocks",
			"darkness",
			"tunnels",
			"code",
			"parser",
			"processes",
			"procedures",
			"algorithms",
			"texts",
			"games",
			"computers",
			"circuitry",
			"electricity",
			"marriages",
			"families",
			"lives",
			"futures",
			"plans",
			"mortgages",
			"portfolios",
			"houses",
			"countries",
			"films",
			"steps",
			"events",
			"actions",
			"processes",
			"procedures",
			"twists",
			"paths",
			"caves",
			"caverns",
			"tunnels"
		};
		else if (RuntimeServices.EqualityOperator(type, "StepSynonym")) list = new string[] {
			"step",
			"pace",
			"footstep"
		};
		else if (RuntimeServices.EqualityOperator(type, "StepVerb")) list = new string[] {
			"walk",
			"step",
			"travel",
			"descend",
			"plod",
			"ascend",
			"climb",
			"descend",
			"progress",
			"wander"
		};
		else if (RuntimeServices.EqualityOperator(type, "StepVerbPast")) list = new string[] {
			"seemed",
			"felt",
			"was",
			"became"
		};
		else if (RuntimeServices.EqualityOperator(type, "StepPrepositionFoot")) list = new string[] {
			"underfoot",
			"beneath",
			"below",
			"between",
			"beyond",
			"under"
		};
		else if (RuntimeServices.EqualityOperator(type, "StepPrepositionSpace")) list = new string[] {
			"through",
			"around",
			"between",
			"among",
			"alongside",
			"under",
			"over"
		};
		else if (RuntimeServices.EqualityOperator(type, "StepPrepositionTime")) list = new string[] {
			"While",
			"During",
			"Throughout",
			"As you"
		};
		// Reads the length through the runtime and draws an index with the int overload of
		// Random.Range, whose upper bound is exclusive. GetSlice then fetches that element. For
		// Punctuation, Range(0, 5) yields 0 to 4, so each of the five marks has a one-in-five
		// chance.
		return RuntimeServices.GetSlice(list, "", new object[] {UnityEngine.Random.Range(0, RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(list, "length")))});
	}
	/// <summary>
	/// Uses the same lookup and draw as Word. StepClause1 and StepClause2 hold identical
	/// eight-entry lists, so either key gives the same odds.
	/// </summary>
	[Boo.Lang.DuckTyped()] public virtual object Clause(object type)
	{
		object list = null;
		if (RuntimeServices.EqualityOperator(type, "StepClause1")) list = new string[] {
			"through",
			"around",
			"between",
			"among",
			"alongside",
			"under",
			"over",
			""
		};
		else if (RuntimeServices.EqualityOperator(type, "StepClause2")) list = new string[] {
			"through",
			"around",
			"between",
			"among",
			"alongside",
			"under",
			"over",
			""
		};
		return RuntimeServices.GetSlice(list, "", new object[] {UnityEngine.Random.Range(0, RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(list, "length")))});
	}
	/// <summary>
	/// Builds every template for the key, then returns one at random. Footnote phrases end in a
	/// period and a space, so concatenated results read as separate sentences.
	/// </summary>
	[Boo.Lang.DuckTyped()] public virtual object Sentence(object type)
	{
		object list = null;
		// Wall has three templates: a past-tense verb with a fixed suffix, a present verb followed
		// by a noun, and a bare adjective.
		if (RuntimeServices.EqualityOperator(type, "Wall")) list = new object[] {
			Word("WallVerbPast") + ", yo yo yo!",
			Word("WallVerbPresent") + " " + Word("WallNoun2"),
			Word("WallAdjective")
		};
		else if (RuntimeServices.EqualityOperator(type, "Step")) list = new object[] {
			"That " + Word("StepAdjective") + " " + Word("StepPhenom") + ", the " + Word("StepPhenom") + " of " + Word("StepAdjective") + " " + Word("StepObjects") + " " + Word("StepPrepositionFoot") + " as you " + Word("StepVerb") + " another " + Word("StepSynonym") + " " + cardinalDir + ".",
			"Oh god, that " + Word("StepAdjective") + " " + Word("StepPhenom") + " as you " + Word("StepVerb") + " " + cardinalDir + ".",
			"It " + Word("StepVerbPast") + " like a " + Word("StepObject") + " but after " + tempPaceCount + " " + Word("StepSynonym") + "s " + cardinalDir + ", you're not sure.",
			"More " + Word("StepObjects") + " and " + Word("StepObjects") + " and " + Word("StepObjects") + " and " + Word("StepObjects") + " and " + Word("StepObjects") + " and " + Word("StepObjects") + "...",
			"What was that " + Word("StepPhenom") + "? How many " + Word("StepSynonym") + "s " + cardinalDir + " have you " + Word("StepVerb") + "ed? " + tempPaceCount + "?",
			"Another " + Word("StepObject") + Word("Punctuation") + " How many " + Word("StepSynonym") + "s " + cardinalDir + " must you " + Word("StepVerb") + "? " + tempPaceCount + "? " + (tempPaceCount + 1) + "? " + (tempPaceCount + 2) + "?",
			tempPaceCount + " " + Word("StepSynonym") + "s " + cardinalDir + Word("Punctuation") + " You continue to " + Word("StepVerb") + ".",
			"At first this " + Word("StepVerbPast") + " like a " + Word("StepObject") + " but after " + tempPaceCount + " " + Word("StepSynonym") + "s " + cardinalDir + ", you're not sure.",
			Word("StepPrepositionTime") + " " + Word("StepVerb") + "ing " + Word("StepPrepositionSpace") + " the " + Word("StepAdjective") + " " + Word("StepObjects") + ", ", "You " + Word("StepVerb") + " " + Word("StepPrepositionSpace") + " the " + Word("StepAdjective") + " " + Word("StepObjects") + ", ", "The " + Word("StepAdjective") + " " + Word("StepObjects") + " " + Word("StepVerb") + "ing " + Word("StepPrepositionFoot") + " as you " + Word("StepVerb") + ", "
		};
		else if (RuntimeServices.EqualityOperator(type, "Footnote1")) list = new string[] {
			"In the dark. ",
			"On Ashtree Lane. ",
			"There on Ashtree Lane. ",
			"Near a cave. ",
			"By a stream. ",
			"In Kentucky. "
		};
		else if (RuntimeServices.EqualityOperator(type, "Footnote2")) list = new string[] {
			"In the dark. ",
			"On Ashtree Lane. ",
			"There on Ashtree Lane. ",
			"Near a cave. ",
			"By a stream. ",
			"In Kentucky. "
		};
		else if (RuntimeServices.EqualityOperator(type, "Footnote3")) list = new string[] {
			"In the dark. ",
			"On Ashtree Lane. ",
			"There on Ashtree Lane. ",
			"Near a cave. ",
			"By a stream. ",
			"In Kentucky. "
		};
		// The draw works as in Word. The Step array holds eleven templates, three of them written
		// on one source line, so each has a one-in-eleven chance. Each Footnote key has six
		// phrases.
		return RuntimeServices.GetSlice(list, "", new object[] {UnityEngine.Random.Range(0, RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(list, "length")))});
	}
	/// <summary>
	/// Joins four, five or six Footnote1 sentences, with the count picked at random. Every sentence
	/// is an independent draw, so a five-sentence result might read "In the dark. By a stream. In
	/// the dark. Near a cave. In Kentucky. ".
	/// </summary>
	[Boo.Lang.DuckTyped()] public virtual object Paragraph(object type)
	{
		// list is typed object[], so the final draw can index it and read Length directly. Only
		// "Footnote1" assigns it; any other key leaves it null, and reading Length then throws a
		// NullReferenceException.
		object[] list = default(object[]);
		// Casting the first Sentence result to string makes each following + a string
		// concatenation.
		if (RuntimeServices.EqualityOperator(type, "Footnote1")) list = new object[] {
			(string)Sentence("Footnote1") + Sentence("Footnote1") + Sentence("Footnote1") + Sentence("Footnote1"),
			(string)Sentence("Footnote1") + Sentence("Footnote1") + Sentence("Footnote1") + Sentence("Footnote1") + Sentence("Footnote1"),
			(string)Sentence("Footnote1") + Sentence("Footnote1") + Sentence("Footnote1") + Sentence("Footnote1") + Sentence("Footnote1") + Sentence("Footnote1")
		};
		// Range(0, 3) returns 0, 1 or 2, so the four-, five- and six-sentence paragraphs are
		// equally likely.
		return list[UnityEngine.Random.Range(0, list.Length)];
	}
	public virtual void Main()
	{
	}
}
