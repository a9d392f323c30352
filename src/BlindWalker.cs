/*
 * Runs a dark maze game for a player driven by a character controller. It builds a random grid of
 * walls and rooms with one goal and one monster, moves the player from the arrow-key axes and
 * narrates progress as text. Each physics step lights key indicators and gates movement behind a
 * rest-then-press start sequence. It then casts three rays (player to goal, player to monster,
 * monster to goal) that remove one blocking object per step until each reaches a tagged end; after
 * that the player's cell is cleared and empty grid cells are refilled with rooms. Movement, wall
 * contacts and room triggers feed three shared text lists (record, record2 and footnote) with
 * sentences built from randomly picked words, choosing the path by levelNumber, and reaching the
 * goal or losing the goal or monster calls ResetGame to destroy the tagged objects and generate
 * again.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The component is required because FixedUpdate casts the result of GetComponent to
/// CharacterController and calls Move on it every step once play has begun.
/// </summary>
[Serializable]
[RequireComponent(typeof(CharacterController))]
public class BlindWalker : MonoBehaviour
{
	/// <summary>
	/// Set once in Start and not touched by ResetGame, so FormatTimer timestamps keep counting
	/// across level restarts.
	/// </summary>
	public float startTime;
	/// <summary>
	/// Reset whenever a level starts; OnTriggerEnter ignores room triggers until more than one
	/// second has passed since this time.
	/// </summary>
	public float levelTime;
	/// <summary>
	/// Scales the unit axis vector, so with the default of 3, full input moves the controller 3
	/// units per second.
	/// </summary>
	public float speed;
	public float jumpSpeed;
	public float gravity;
	/// <summary>
	/// Rebuilt from input on every step, so no value carries over between steps.
	/// </summary>
	private Vector3 moveDirection;
	private bool grounded;
	/// <summary>
	/// The three start flags form a sequence: gameStart0 turns true on a step with no axis input,
	/// then gameStart1 and gameStart2 turn true on the next step with input, and the controller
	/// moves only once gameStart2 is true.
	/// </summary>
	public bool gameStart0;
	public bool gameStart1;
	public bool gameStart2;
	/// <summary>
	/// Selects the narration path (1 writes timestamped lines, 2 rebuilds a paragraph, 3 spawns
	/// prefabs) and scales the grid size in GenerateLevel.
	/// </summary>
	public int levelNumber;
	/// <summary>
	/// Position of geometry at the previous CharMoved call; each call overwrites it.
	/// </summary>
	public Vector3 lastPos;
	/// <summary>
	/// Time of the last counted pace; movement sooner than 0.033 s after it is not counted as a new
	/// pace.
	/// </summary>
	public float walkTime;
	/// <summary>
	/// Refreshed on every wall contact, so continued contact with a wall keeps wallHit from
	/// clearing.
	/// </summary>
	public float bumpTime;
	public GameObject player;
	/// <summary>
	/// CharMoved compares the position of this object, not this component's own transform, so pace
	/// counting depends on it moving with the player.
	/// </summary>
	public GameObject geometry;
	public GameObject lamp;
	public GameObject floor;
	public GameObject fence;
	public GameObject wall;
	public GameObject room;
	public GameObject goal;
	public GameObject monster;
	/// <summary>
	/// Prefab spawned at the world origin once per counted pace in level 3.
	/// </summary>
	public GameObject footsteps;
	/// <summary>
	/// Prefab spawned at the world origin in level 3: 100 copies when play begins and 20 for each
	/// new wall bump.
	/// </summary>
	public GameObject walls;
	/// <summary>
	/// Each flag records that its ray has reached a Goal- or Monster-tagged object: green for
	/// player to goal, red for player to monster, blue for monster to goal, matching the colours of
	/// the debug rays.
	/// </summary>
	public bool redFinished;
	public bool blueFinished;
	public bool greenFinished;
	/// <summary>
	/// Makes ClearPlayerArea run once per level after all three rays finish; ResetGame clears it
	/// again.
	/// </summary>
	public bool filledIn;
	public bool lampOn;
	/// <summary>
	/// True from the first contact with a Wall-tagged collider until the player moves after at
	/// least 0.5 s without contact. It limits level-2 bump counting and level-3 spawning to once
	/// per contact episode.
	/// </summary>
	public bool wallHit;
	/// <summary>
	/// Level-1 log lines. Start seeds it with sixteen entries, which keeps the removal of the last
	/// entry in OnControllerColliderHit from running on an empty list.
	/// </summary>
	public UnityScript.Lang.Array record;
	/// <summary>
	/// Level-2 paragraphs; each FormatParagraph call pushes a complete new wrapped copy rather than
	/// editing the previous one.
	/// </summary>
	public UnityScript.Lang.Array record2;
	/// <summary>
	/// Footnote lines and wrapped footnote paragraphs; nothing in this class ever removes entries.
	/// </summary>
	public UnityScript.Lang.Array footnote;
	public object @object;
	public string[] objectArray;
	/// <summary>
	/// FormatParagraph joins the seven sentence fields in this order. Level 2 overwrites single
	/// fields as events happen, and the others keep their last text.
	/// </summary>
	public string titleSentence;
	public string timingSentence;
	public string walkingSentence;
	public string bumpingSentence;
	public string trippingSentence;
	public string adjustingSentence;
	public string endingSentence;
	/// <summary>
	/// Number of distinct bump episodes in level 2; used to choose between "wall" and "walls".
	/// </summary>
	public int wallCount;
	/// <summary>
	/// Running level-2 pace total; neither a direction change nor ResetGame sets it back.
	/// </summary>
	public int totalPaceCount;
	/// <summary>
	/// Paces in the current straight run in level 1; it restarts at 1 whenever the direction
	/// changes or NotWalking has cleared the direction flags.
	/// </summary>
	public int tempPaceCount;
	public int tripCount;
	/// <summary>
	/// Last direction walked in level 1; it is spliced into the footstep sentences.
	/// </summary>
	public string cardinalDir;
	/// <summary>
	/// At most one of these four flags is true at a time, because each is set only right after
	/// NotWalking clears all of them.
	/// </summary>
	public bool walkingNorth;
	public bool walkingSouth;
	public bool walkingEast;
	public bool walkingWest;

	/// <summary>
	/// Generates the first level, then takes lastPos from geometry so that the first CharMoved call
	/// measures against the starting position.
	/// </summary>
	public virtual void Start()
	{
		GenerateLevel();
		startTime = Time.time;
		levelTime = Time.time;
		lastPos = geometry.transform.position;
		walkTime = Time.time;
		bumpTime = Time.time;
		lamp.active = false;
		wallHit = false;
		// The title line plus fifteen blank lines gives record sixteen entries before any play
		// happens.
		record.Push("IT IS PITCH BLACK                             by Evtator BriviLio");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		record.Push(" ");
		footnote.Push(Wrap("111111111111111111111111111111111111111111111111111111111111111122222222222222222222222222222222222222222222222222222222222222222333333333333333333333333333333333333333333333333333333333333333334444444444444444444444444444444444444444444444444444444444444444455555555555555555555555555555555555555555555555555555555555555555666666666666666666666666666666666666666666666666666666666666666667777777777777777777777777777777777777777777777777777777777777777788888888888888888888888888888888888888888888888888888888888888888", 64));
		// This prompt is exactly 64 characters, so Wrap returns it unchanged, without a trailing
		// newline.
		footnote.Push(Wrap("Press any arrow key to begin reading this dark, text-based game.", 64));
		// Seeds record2 with one blank entry before any paragraph exists.
		record2.Push(" ");
	}

	/// <summary>
	/// Runs once per physics step, and the order matters. It handles the indicator lights and quit,
	/// then the start flags, then the presence check that may reset and return early, then path
	/// carving, movement and finally pace narration.
	/// </summary>
	public virtual void FixedUpdate()
	{
		// Each indicator is looked up by name on every step. GameObject.Find returns null when no
		// such object exists, so a missing indicator throws here and stops the rest of the step.
		// Intensity is 2 while its direction is held and 0.15 otherwise.
		if (Input.GetAxis("Vertical") < 0)
		{
			((Light) GameObject.Find("Down Key Point").GetComponent(typeof(Light))).intensity = 2;
		}
		else
		{
			((Light) GameObject.Find("Down Key Point").GetComponent(typeof(Light))).intensity = 0.15F;
		}

		if (Input.GetAxis("Vertical") > 0)
		{
			((Light) GameObject.Find("Up Key Point").GetComponent(typeof(Light))).intensity = 2;
		}
		else
		{
			((Light) GameObject.Find("Up Key Point").GetComponent(typeof(Light))).intensity = 0.15F;
		}

		if (Input.GetAxis("Horizontal") < 0)
		{
			((Light) GameObject.Find("Left Key Point").GetComponent(typeof(Light))).intensity = 2;
		}
		else
		{
			((Light) GameObject.Find("Left Key Point").GetComponent(typeof(Light))).intensity = 0.15F;
		}

		if (Input.GetAxis("Horizontal") > 0)
		{
			((Light) GameObject.Find("Right Key Point").GetComponent(typeof(Light))).intensity = 2;
		}
		else
		{
			((Light) GameObject.Find("Right Key Point").GetComponent(typeof(Light))).intensity = 0.15F;
		}

		// Application.Quit has no effect when running inside the editor.
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}

		// Because gameStart0 is set only further down this method, input held on the very first
		// step after a start or reset does nothing. The player must be at rest for one step and
		// then press an arrow key, and that press sets gameStart1 and gameStart2 together.
		if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
		{
			if (gameStart0 && !gameStart1)
			{
				// Level 2 replaces all seven sentence fields with their opening text and publishes
				// the first paragraph when play begins.
				if (levelNumber == 2)
				{
					titleSentence = "CHAPTER 2 \n \n";
					timingSentence = "Introduction to timing sentence. ";
					walkingSentence = "Introduction to the walking sentence. ";
					bumpingSentence = "Introduction to the bumping sentence. ";
					trippingSentence = "Introduction to the tripping sentence. ";
					adjustingSentence = "Introduction to the adjusting sentence. ";
					endingSentence = "Introduction to the ending sentence.";
					FormatParagraph();
				}

				if (levelNumber == 3)
				{
					// Level 3 spawns 100 copies of the walls prefab at the origin when play
					// begins.
					for (int i = 0; i < 100; i++)
					{
						Instantiate(walls, Vector3.zero, Quaternion.identity);
					}
				}

				gameStart1 = true;
				footnote.Push(Wrap("It was pitch black.", 64));
				gameStart2 = true;
			}
		}

		// Handles the state where gameStart1 is true but gameStart2 is not, setting gameStart2 on
		// the next step without input.
		if (Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0 && gameStart1 && !gameStart2)
		{
			gameStart2 = true;
		}

		if (Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0 && !gameStart0)
		{
			gameStart0 = true;
		}

		// A Unity object converts to false when it is missing or destroyed, so this branch needs
		// both a Monster-tagged and a Goal-tagged object. The debug rays appear only in the Scene
		// view.
		if (GameObject.FindWithTag("Monster") && GameObject.FindWithTag("Goal"))
		{
			Debug.DrawRay(GameObject.FindWithTag("Monster").transform.position, GameObject.FindWithTag("Goal").transform.position - GameObject.FindWithTag("Monster").transform.position, Color.blue);
			Debug.DrawRay(transform.position, GameObject.FindWithTag("Monster").transform.position - transform.position, Color.red);
			Debug.DrawRay(transform.position, GameObject.FindWithTag("Goal").transform.position - transform.position, Color.green);
		}
		else
		{
			// GenerateLevel places the goal and the monster only on lucky rolls, so a level can
			// lack either. This path logs the failure and regenerates, and the return skips the
			// rest of the step.
			Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Failed drawing rays..."));
			Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Restarting level..."));
			ResetGame();
			return;
		}

		// Each of the three casts reaches 200 units. Until its flag is set, it destroys the first
		// object it meets unless that object is tagged Goal or Monster, so a straight corridor is
		// carved one object per ray per step; room tiles in the way are removed as well.
		RaycastHit hit;
		// FindWithTag("Goal") is not checked for null here. A level missing its goal or monster
		// ends the step above, so the rest waits for a step in which both are found.
		if (Physics.Raycast(transform.position, GameObject.FindWithTag("Goal").transform.position - transform.position, out hit, 200) && !greenFinished)
		{
			if (hit.transform.tag != "Goal" && hit.transform.tag != "Monster")
			{
				Destroy(hit.transform.gameObject);
			}
			else
			{
				Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Green Finished!"));
				greenFinished = true;
			}
		}

		// Carves from the player toward the monster. If a Goal-tagged object is hit first, that
		// also sets redFinished.
		if (Physics.Raycast(transform.position, GameObject.FindWithTag("Monster").transform.position - transform.position, out hit, 200) && !redFinished)
		{
			if (hit.transform.tag != "Goal" && hit.transform.tag != "Monster")
			{
				Destroy(hit.transform.gameObject);
			}
			else
			{
				Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Red Finished!"));
				redFinished = true;
			}
		}

		// Carves the line from the monster to the goal; a hit on either tagged object sets
		// blueFinished.
		if (Physics.Raycast(GameObject.FindWithTag("Monster").transform.position, GameObject.FindWithTag("Goal").transform.position - GameObject.FindWithTag("Monster").transform.position, out hit, 200) && !blueFinished)
		{
			if (hit.transform.tag != "Goal" && hit.transform.tag != "Monster")
			{
				Destroy(hit.transform.gameObject);
			}
			else
			{
				Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Blue Finished!"));
				blueFinished = true;
			}
		}

		// Once all three lines are open, ClearPlayerArea runs a single time for this level, and
		// through FillGaps it puts rooms back into cells the rays emptied.
		if (blueFinished && greenFinished && redFinished && !filledIn)
		{
			filledIn = true;
			ClearPlayerArea();
		}

		// Axis input becomes a local vector with x from the horizontal axis and z from the
		// vertical one, is rotated into world space and is scaled by speed. For example, full up
		// input with speed 3 gives (0, 0, 3), which over a 0.02 s fixed step moves 0.06 units.
		moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		if (gameStart2)
		{
			// Move reports which sides collided, and during the same call OnControllerColliderHit
			// fires for each collider touched.
			CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
			CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
			grounded = (flags & CollisionFlags.CollidedBelow) != 0;
			moveDirection.y -= gravity * Time.deltaTime;
		}

		// CharMoved also overwrites lastPos, so it must be called exactly once per step for its
		// distance to mean the movement in one step.
		if (CharMoved())
		{
			// Backing away from a bump: wallHit clears only once the player moves and the last
			// wall contact is at least 0.5 s old. Since bumpTime is refreshed on every contact,
			// sliding along a wall keeps it set.
			if (wallHit && !(Time.time - bumpTime < 0.5f))
			{
				NotWalking();
				if (levelNumber == 1)
				{
					record.Push(RuntimeServices.op_Addition(FormatTimer(), " - You slowly move back, away from the wall."));
				}

				Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Player moved away from wall..."));
				bumpTime = Time.time;
				wallHit = false;
			}

			// At most one pace is counted per 0.033 s of movement, and walkTime is reset only when
			// a pace is counted.
			if (!(Time.time - walkTime < 0.033f))
			{
				if (levelNumber == 1)
				{
					// Direction priority is up, down, right, left, so diagonal input counts as
					// north or south. The count is incremented first and forced to 1 on a change
					// of direction. For example, after three paces north, a step east gives
					// tempPaceCount 1 and the line "You walk 1 pace east.", and the next east pace
					// gives 2 and a generated sentence.
					tempPaceCount++;
					if (Input.GetAxis("Vertical") > 0)
					{
						if (!walkingNorth)
						{
							NotWalking();
							tempPaceCount = 1;
							cardinalDir = "north";
							walkingNorth = true;
						}

						if (tempPaceCount == 1)
						{
							FirstFootStep();
						}
						else
						{
							SecondFootStep();
						}
					}
					else if (Input.GetAxis("Vertical") < 0)
					{
						if (!walkingSouth)
						{
							NotWalking();
							tempPaceCount = 1;
							cardinalDir = "south";
							walkingSouth = true;
						}

						if (tempPaceCount == 1)
						{
							FirstFootStep();
						}
						else
						{
							SecondFootStep();
						}
					}
					else if (Input.GetAxis("Horizontal") > 0)
					{
						if (!walkingEast)
						{
							NotWalking();
							tempPaceCount = 1;
							cardinalDir = "east";
							walkingEast = true;
						}

						if (tempPaceCount == 1)
						{
							FirstFootStep();
						}
						else
						{
							SecondFootStep();
						}
					}
					else if (Input.GetAxis("Horizontal") < 0)
					{
						if (!walkingWest)
						{
							NotWalking();
							tempPaceCount = 1;
							cardinalDir = "west";
							walkingWest = true;
						}

						if (tempPaceCount == 1)
						{
							FirstFootStep();
						}
						else
						{
							SecondFootStep();
						}
					}
				}

				// Every level-2 pace pushes a whole new paragraph with the updated total, so
				// record2 grows by one entry per pace.
				if (levelNumber == 2)
				{
					totalPaceCount++;
					walkingSentence = RuntimeServices.op_Addition(RuntimeServices.op_Addition("2. You've walked a total of ", totalPaceCount), " paces in the dark. ");
					FormatParagraph();
				}

				if (levelNumber == 3)
				{
					// Level 3 narrates a pace by spawning the footsteps prefab at the origin.
					Instantiate(footsteps, Vector3.zero, Quaternion.identity);
				}

				walkTime = Time.time;
			}
		}
	}

	/// <summary>
	/// Called by CharacterController.Move for each collider touched, possibly several times in one
	/// step; only Wall-tagged objects are handled.
	/// </summary>
	public virtual void OnControllerColliderHit(ControllerColliderHit collide)
	{
		if (collide.gameObject.tag == "Wall")
		{
			NotWalking();
			if (levelNumber == 1)
			{
				// Level 1 replaces the newest record line with a wall sentence instead of adding
				// one, so repeated contact leaves one wall line at the end. A footstep line
				// written just before the bump is overwritten.
				record.RemoveAt(record.length - 1);
				Wall();
				Debug.Log(record[record.length - 1]);
			}

			// Counting and spawning happen only on the first contact of an episode. With wallCount
			// 1 the sentence reads "You just bumped into 1 wall. ", and with 3 it reads "You just
			// bumped into 3 walls. ".
			if (!wallHit)
			{
				if (levelNumber == 2)
				{
					wallCount++;
					if (wallCount != 1)
					{
						bumpingSentence = RuntimeServices.op_Addition(RuntimeServices.op_Addition("You just bumped into ", wallCount.ToString()), " walls. ");
					}
					else
					{
						bumpingSentence = RuntimeServices.op_Addition(RuntimeServices.op_Addition("You just bumped into ", wallCount.ToString()), " wall. ");
					}

					FormatParagraph();
				}

				if (levelNumber == 3)
				{
					// Level 3 spawns 20 copies of the walls prefab at the origin per bump episode.
					for (int i = 0; i < 20; i++)
					{
						Instantiate(walls, Vector3.zero, Quaternion.identity);
					}
				}

				wallHit = true;
			}

			// Refreshed on every contact, including repeats within an episode, which pushes back
			// the 0.5 s release check in FixedUpdate.
			bumpTime = Time.time;
		}
	}

	/// <summary>
	/// Room tiles are triggers. Entering one narrates how far the player is from the goal, a
	/// Monster trigger only ends the current walk, and the Goal trigger ends the level.
	/// </summary>
	public virtual void OnTriggerEnter(Collider trigger)
	{
		if (trigger.gameObject.tag == "Room")
		{
			// Proceeds only when more than one second has passed since the level started.
			if (!(Time.time - levelTime <= 1))
			{
				Debug.Log(Vector3.Distance(GameObject.FindWithTag("Goal").transform.position, transform.position));
				// The distance bands are checked from far to near and the first match wins: 50 or
				// more, 40, 30, 20, 10, then anything closer. For example, a player 34 units from
				// the goal gets the third band. The goal is looked up without a null check, so it
				// must exist here.
				if (Vector3.Distance(GameObject.FindWithTag("Goal").transform.position, transform.position) >= 50)
				{
					NotWalking();
					if (levelNumber == 1)
					{
						// In level 1 each band pushes three things: a timestamped footnote line, a
						// matching record line, and an eight-sentence footnote paragraph wrapped
						// at 64 characters.
						footnote.Push(RuntimeServices.op_Addition(FormatTimer(), " - I don't know who you are or what you want. But I was here once too."));
						record.Push(RuntimeServices.op_Addition(FormatTimer(), " - You stumble blindly into another blackened hallway."));
						footnote.Push(Wrap((string) Paragraph("Footnote1"), 64));
					}

					// Level 2 changes only timingSentence and republishes the paragraph, so the
					// other sentence fields keep their last values.
					if (levelNumber == 2)
					{
						timingSentence = "You make some progress. ";
						FormatParagraph();
					}
				}
				else if (Vector3.Distance(GameObject.FindWithTag("Goal").transform.position, transform.position) >= 40)
				{
					NotWalking();
					if (levelNumber == 1)
					{
						footnote.Push(RuntimeServices.op_Addition(FormatTimer(), " - By this time my eyes began to adjust to the inky darkness."));
						record.Push(RuntimeServices.op_Addition(FormatTimer(), " - Your eyes begin to adjust to the pitch black space."));
						footnote.Push(Wrap((string) Paragraph("Footnote2"), 64));
					}

					if (levelNumber == 2)
					{
						timingSentence = "You make some more progress. ";
						FormatParagraph();
					}
				}
				else if (Vector3.Distance(GameObject.FindWithTag("Goal").transform.position, transform.position) >= 30)
				{
					NotWalking();
					if (levelNumber == 1)
					{
						footnote.Push(RuntimeServices.op_Addition(FormatTimer(), " - The ground sloped forward here. I couldn't get back up."));
						record.Push(RuntimeServices.op_Addition(FormatTimer(), " - The ground slopes forward as if propelling you onward."));
						footnote.Push(Wrap((string) Paragraph("Footnote3"), 64));
					}

					if (levelNumber == 2)
					{
						timingSentence = "You make even more progress. ";
						FormatParagraph();
					}
				}
				else if (Vector3.Distance(GameObject.FindWithTag("Goal").transform.position, transform.position) >= 20)
				{
					NotWalking();
					if (levelNumber == 1)
					{
						footnote.Push(RuntimeServices.op_Addition(FormatTimer(), " - I saw that light. Lights playing tricks on us."));
						record.Push(RuntimeServices.op_Addition(FormatTimer(), " - Is that a light or are your eyes playing tricks on you?"));
						footnote.Push(Wrap((string) Paragraph("Footnote4"), 64));
					}

					if (levelNumber == 2)
					{
						timingSentence = "You make even more progress still. ";
						FormatParagraph();
					}
				}
				else if (Vector3.Distance(GameObject.FindWithTag("Goal").transform.position, transform.position) >= 10)
				{
					NotWalking();
					if (levelNumber == 1)
					{
						footnote.Push(RuntimeServices.op_Addition(FormatTimer(), " - I remember a breeze blowing in the darkness. An exit?"));
						record.Push(RuntimeServices.op_Addition(FormatTimer(), " - You can feel a breeze in the darkness, an exit maybe."));
						footnote.Push(Wrap((string) Paragraph("Footnote5"), 64));
					}

					if (levelNumber == 2)
					{
						timingSentence = "You make the greatest progress yet. ";
						FormatParagraph();
					}
				}
				else
				{
					NotWalking();
					if (levelNumber == 1)
					{
						footnote.Push(RuntimeServices.op_Addition(FormatTimer(), " - I know the end is near. There isn't too much more to this space."));
						record.Push(RuntimeServices.op_Addition(FormatTimer(), " - The end is near. There can't be much more to this space."));
						footnote.Push(Wrap((string) Paragraph("Footnote6"), 64));
					}

					if (levelNumber == 2)
					{
						timingSentence = "You are so close, you are almost there.";
						FormatParagraph();
					}
				}

				// Logs the newest record entry; in level 2 it is an older line that this trigger
				// has not changed.
				Debug.Log(record[record.length - 1]);
			}
		}

		if (trigger.gameObject.tag == "Monster")
		{
			NotWalking();
			Debug.Log(record[record.length - 1]);
		}

		// Pushes closing text, then 21 blank record lines and one blank record2 entry, before
		// ResetGame builds a new maze. The text lists themselves are never cleared.
		if (trigger.gameObject.tag == "Goal")
		{
			NotWalking();
			record.Push(RuntimeServices.op_Addition(FormatTimer(), " - It seems like you might make it out somehow..."));
			footnote.Push(Wrap("This is only the first expedition. An executable. There is so much more to do but a demo only goes so far. It wasn't before long that I wrote this short, dark game.", 64));
			Debug.Log(record[record.length - 1]);
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record.Push(" ");
			record2.Push(" ");
			ResetGame();
		}
	}

	/// <summary>
	/// Returns true when geometry moved more than 0.005 units since the last call, and stores the
	/// current position for the next one.
	/// </summary>
	public virtual bool CharMoved()
	{
		float distance = Vector3.Distance(geometry.transform.position, lastPos);
		lastPos = geometry.transform.position;
		return distance > 0.005f;
	}

	/// <summary>
	/// Formats the time since Start as minutes, seconds and hundredths. For example, 75.456 s gives
	/// minutes 1, seconds 15 (15.456 truncated) and hundredths 45 (7545.6 mod 100 truncated), so
	/// the result is "01:15:45".
	/// </summary>
	public virtual string FormatTimer()
	{
		float elapsed = Time.time - startTime;
		int minutes = (int) (elapsed / 60);
		int seconds = (int) (elapsed % 60);
		int hundredths = (int) (elapsed * 100 % 100);
		return string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, hundredths);
	}

	/// <summary>
	/// Clearing all four flags makes the next level-1 pace start a new run counted from 1.
	/// </summary>
	public virtual void NotWalking()
	{
		walkingNorth = false;
		walkingSouth = false;
		walkingEast = false;
		walkingWest = false;
	}

	/// <summary>
	/// Builds one level. It places the player on the first row, scales a floor and four fences
	/// around a grid of 10-unit cells, and fills each cell with a wall, the goal, the monster or a
	/// room.
	/// </summary>
	public virtual void GenerateLevel()
	{
		Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Initializing variables..."));
		bool goalPlaced = false;
		bool monsterPlaced = false;
		// Random.Range with integer bounds excludes the upper bound, so level 1 gives 5 to 9 rows
		// (roomCount, along z) and 5 to 9 columns (lengthCount, along x); level 2 gives 10 to 19
		// of each.
		int roomCount = UnityEngine.Random.Range(5 * levelNumber, 10 * levelNumber);
		int lengthCount = UnityEngine.Random.Range(5 * levelNumber, 10 * levelNumber);
		Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Placing player..."));
		// The player starts at a random column, x from 0 to (lengthCount - 1) * 10, at z 0. The
		// cell there may hold a wall, the goal or the monster, which ClearPlayerArea deals with
		// later.
		transform.position = new Vector3(UnityEngine.Random.Range(0, lengthCount) * 10, 0, 0);
		Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Building borders..."));
		GameObject floorObject = (GameObject) Instantiate(floor, new Vector3(- 5, - 5, - 5), Quaternion.identity);
		floorObject.transform.localScale = floorObject.transform.localScale + new Vector3(lengthCount - 1, 0, roomCount - 1);
		// Fences run along the grid's midlines. For lengthCount 7, the integer division gives x =
		// 70 / 2 - 5 = 30, the centre of cells 0 to 60, and the scale grows by 60 along x; the
		// north and south fences sit one cell beyond the outer rows.
		GameObject southFence = (GameObject) Instantiate(fence, new Vector3(lengthCount * 10 / 2 - 5, 0, - 10), Quaternion.identity);
		southFence.transform.localScale = southFence.transform.localScale + new Vector3((lengthCount - 1) * 10, 0, 0);
		GameObject northFence = (GameObject) Instantiate(fence, new Vector3(lengthCount * 10 / 2 - 5, 0, roomCount * 10), Quaternion.identity);
		northFence.transform.localScale = northFence.transform.localScale + new Vector3((lengthCount - 1) * 10, 0, 0);
		GameObject westFence = (GameObject) Instantiate(fence, new Vector3(- 10, 0, roomCount * 10 / 2 - 5), Quaternion.identity);
		westFence.transform.localScale = westFence.transform.localScale + new Vector3(0, 0, (roomCount - 1) * 10);
		GameObject eastFence = (GameObject) Instantiate(fence, new Vector3(lengthCount * 10, 0, roomCount * 10 / 2 - 5), Quaternion.identity);
		eastFence.transform.localScale = eastFence.transform.localScale + new Vector3(0, 0, (roomCount - 1) * 10);
		Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Generating level..."));
		// Cells are visited from the highest row and column downward, so the goal and monster go
		// into the first eligible cells in that order.
		for (int i = roomCount - 1; i >= 0; i--)
		{
			for (int j = lengthCount - 1; j >= 0; j--)
			{
				// A roll of 0 to 2 gives a wall on 0 or 1, so about two cells in three are walls.
				int tileRoll = UnityEngine.Random.Range(0, 3);
				if (tileRoll <= 1)
				{
					Instantiate(wall, new Vector3(j * 10, 0, i * 10), Quaternion.identity);
				}
				else
				{
					// Open cells roll 0 to 11. A roll of 0 to 2 places the goal if it is still
					// unplaced, and 3 places the monster if it is still unplaced; every other
					// case, including rolls for an object already placed, gets a room, so each
					// cell holds exactly one object.
					int contentRoll = UnityEngine.Random.Range(0, 12);
					if (contentRoll <= 2 && !goalPlaced)
					{
						Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Placing goal..."));
						Instantiate(goal, new Vector3(j * 10, 0, i * 10), Quaternion.identity);
						goalPlaced = true;
					}
					else if (contentRoll == 3 && !monsterPlaced)
					{
						Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Placing monster..."));
						Instantiate(monster, new Vector3(j * 10, 0, i * 10), Quaternion.identity);
						monsterPlaced = true;
					}
					else
					{
						Instantiate(room, new Vector3(j * 10, 0, i * 10), Quaternion.identity);
					}
				}
			}
		}
	}

	/// <summary>
	/// Casts 200 units straight down from 100 units above the player and handles only the first
	/// object hit.
	/// </summary>
	public virtual void ClearPlayerArea()
	{
		Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Clearing player area..."));
		Vector3 up = transform.TransformDirection(Vector3.up);
		RaycastHit hit;
		if (Physics.Raycast(transform.position + new Vector3(0, 100, 0), -up, out hit, 200))
		{
			// A wall generated in the player's cell is destroyed so the player is not enclosed.
			if (hit.transform.tag == "Wall")
			{
				Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Deleting wall coinciding with player..."));
				Destroy(hit.transform.gameObject);
			}

			// The goal or monster sharing the player's cell regenerates the whole level.
			if (hit.transform.tag == "Goal" || hit.transform.tag == "Monster")
			{
				Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Reseting game due to coincidence with player..."));
				ResetGame();
			}
		}

		// FillGaps runs in every case, including just after a reset.
		FillGaps();
	}

	/// <summary>
	/// Probes a fixed 10 by 10 grid of points, x and z from 0 to 90 in steps of 10, casting 100
	/// units down from height 20.
	/// </summary>
	public virtual void FillGaps()
	{
		Debug.Log(RuntimeServices.op_Addition(FormatTimer(), " - Filling gaps..."));
		Vector3 up = transform.TransformDirection(Vector3.up);
		RaycastHit hit;
		for (int i = 0; i < 10; i++)
		{
			for (int j = 0; j < 10; j++)
			{
				// A room is placed only where the first hit carries none of the four level tags,
				// for example bare floor where a carving ray destroyed a tile. A probe that hits
				// nothing places nothing.
				if (Physics.Raycast(new Vector3(i * 10, 20, j * 10), -up, out hit, 100) && hit.transform.tag != "Goal" && hit.transform.tag != "Wall" && hit.transform.tag != "Monster" && hit.transform.tag != "Room")
				{
					Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(FormatTimer(), " - Filling a blank at ("), i * 10), ", "), j * 10), ")!"));
					Instantiate(room, new Vector3(i * 10, 0, j * 10), Quaternion.identity);
				}
			}
		}
	}

	/// <summary>
	/// Joins the seven sentence fields in order, wraps the result at 64 characters and appends it
	/// to record2; the defaults of single spaces keep the parts separated.
	/// </summary>
	public virtual void FormatParagraph()
	{
		string normal = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(titleSentence, timingSentence), walkingSentence), bumpingSentence), trippingSentence), adjustingSentence), endingSentence);
		string wrapped = Wrap(normal, 64);
		record2.Push(wrapped);
	}

	/// <summary>
	/// Breaks text into lines of at most lineLength characters at the last space within reach.
	/// Output longer than the limit ends with a newline, while short input is returned unchanged.
	/// </summary>
	public static string Wrap(string str, int lineLength)
	{
		if (str.Length <= lineLength)
		{
			return str;
		}

		UnityScript.Lang.Array lines = new UnityScript.Lang.Array();
		while (true)
		{
			if (str.Length <= lineLength)
			{
				lines.Add(str);
				break;
			}

			bool found = false;
			// The scan starts at index lineLength itself, so a space exactly there still gives a
			// full 64-character line. For example, a 70-character string with its last reachable
			// space at index 60 gives a 60-character first line, and the rest starts at index 61
			// because the space is dropped.
			for (int i = lineLength; i >= 0; i--)
			{
				if (str.Substring(i, 1) == " ")
				{
					lines.Add(str.Substring(0, i));
					str = str.Substring(i + 1);
					found = true;
					break;
				}
			}

			// With no space in range, the chunk is cut hard at lineLength, and the next line starts
			// with the character at index lineLength. Example: a 130-digit run gives lines of 64,
			// 64 and 2.
			if (!found)
			{
				lines.Add(str.Substring(0, lineLength));
				str = str.Substring(lineLength);
			}
		}

		// Every stored line, including the last, gets "\n" appended.
		string result = string.Empty;
		for (int i = 0; i < lines.length; i++)
		{
			result = (string) RuntimeServices.InvokeBinaryOperator("op_Addition", result, RuntimeServices.InvokeBinaryOperator("op_Addition", lines[i], "\n"));
		}

		return result;
	}

	/// <summary>
	/// Splitting on '\n' counts the empty piece after a trailing newline, so Wrap output with two
	/// lines ("a\nb\n") gives 3.
	/// </summary>
	public static int CountLines(string str)
	{
		return str.Split('\n').Length;
	}

	/// <summary>
	/// Destroys only objects tagged Wall, Room, Floor, Goal or Monster, clears the finish and start
	/// flags, stamps levelTime and regenerates. The text lists, counters and startTime are kept.
	/// Unity destroys these objects at the end of the frame, so the new level coexists with the old
	/// one until then.
	/// </summary>
	public virtual void ResetGame()
	{
		foreach (GameObject wallItem in GameObject.FindGameObjectsWithTag("Wall"))
		{
			Destroy(wallItem);
		}

		foreach (GameObject roomItem in GameObject.FindGameObjectsWithTag("Room"))
		{
			Destroy(roomItem);
		}

		foreach (GameObject floorItem in GameObject.FindGameObjectsWithTag("Floor"))
		{
			Destroy(floorItem);
		}

		foreach (GameObject goalItem in GameObject.FindGameObjectsWithTag("Goal"))
		{
			Destroy(goalItem);
		}

		foreach (GameObject monsterItem in GameObject.FindGameObjectsWithTag("Monster"))
		{
			Destroy(monsterItem);
		}

		greenFinished = false;
		redFinished = false;
		blueFinished = false;
		filledIn = false;
		gameStart0 = false;
		gameStart1 = false;
		gameStart2 = false;
		levelTime = Time.time;
		GenerateLevel();
	}

	/// <summary>
	/// Writes the plain opening line of a run, for example "00:05:12 - You walk 1 pace north.",
	/// wrapped at 64 characters.
	/// </summary>
	public virtual void FirstFootStep()
	{
		record.Push(Wrap(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(FormatTimer(), " - You walk "), tempPaceCount), " pace "), cardinalDir), "."), 64));
	}

	/// <summary>
	/// Appends a timestamped random wall sentence; OnControllerColliderHit removes the previous
	/// last line before calling this.
	/// </summary>
	public virtual void Wall()
	{
		record.Push(Wrap(((string) RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(FormatTimer(), " - "), Sentence("Wall"))), 64));
	}

	/// <summary>
	/// Appends a timestamped random footstep sentence, which can include cardinalDir and
	/// tempPaceCount.
	/// </summary>
	public virtual void SecondFootStep()
	{
		record.Push(Wrap(((string) RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(FormatTimer(), " - "), Sentence("Step"))), 64));
	}

	/// <summary>
	/// Returns one uniformly chosen entry from the list named by type. Any other key leaves words
	/// null, and the final index then throws a NullReferenceException.
	/// </summary>
	[Boo.Lang.DuckTyped]
	public virtual System.Object Word(System.Object type)
	{
		string[] words = null;
		if (RuntimeServices.EqualityOperator(type, "Punctuation"))
		{
			words = new string[] {".", "...", " . . .", "?", "!"};
		}
		else if (RuntimeServices.EqualityOperator(type, "WallNoun1"))
		{
			words = new string[] {"progress", "process", "change", "time", "motion", "difference", "data", "relations", "exchange", "meaning"};
		}
		else if (RuntimeServices.EqualityOperator(type, "WallNoun2"))
		{
			words = new string[] {"stones", "granite walls", "sedimentations", "mineralizations", "rockslides", "blockages", "stoppages", "impasses", "walls", "dead ends"};
		}
		else if (RuntimeServices.EqualityOperator(type, "WallAdjective"))
		{
			words = new string[] {"invisible", "blind", "inky", "monolithic", "withdrawn", "ice cold", "unfamiliar", "coarse", "wet", "smooth"};
		}
		else if (RuntimeServices.EqualityOperator(type, "WallVerbPresent"))
		{
			words = new string[] {"pushing", "pressing", "grinding", "halting", "stopping"};
		}
		else if (RuntimeServices.EqualityOperator(type, "WallVerbPast"))
		{
			words = new string[] {"blocked", "trapped", "stuck", "stopped", "halted"};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepPhenom"))
		{
			words = new string[] {"sound", "feeling", "sense", "sensation", "rhythm", "crunch", "crackle", "scent", "vision", "vibration", "tendency", "immersion", "image", "apprehension", "prehension"};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepAdjective"))
		{
			words = new string[] {"sharp", "uneasy", "anxious", "raw", "abstract", "noticable", "faint", "promising", "familiar", "sober", "granite", "salted", "calcified", "pulvarized", "mineral", "geological", "fragmented", "aged", "natural", "crystaline", "indifferent", "numerous", "uncertain", "unconcious", "barely recognizable", "inate", "withdrawn", "exhausted", "aloof", "indisposed", "dark", "monolithic", "abysmal", "abstruse", "deepening", "black", "abyssal", "requisite", "alien", "unknown"};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepObject"))
		{
			words = new string[] {"pebble", "earth", "dust", "stone", "path", "gravel", "sand", "rock", "darkness", "tunnel", "code", "parser", "processes", "procedure", "algorithm", "text", "game", "computer", "circuitry", "electricity", "marriage", "family", "life", "future", "plan", "mortgage", "portfolio", "house", "country", "film", "step", "event", "action", "process", "procedure", "twist", "path", "cave", "cavern", "tunnel"};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepObjects"))
		{
			words = new string[] {"pebbles", "earth", "dust", "stones", "paths", "gravel", "sand", "rocks", "darkness", "tunnels", "code", "parser", "processes", "procedures", "algorithms", "texts", "games", "computers", "circuitry", "electricity", "marriages", "families", "lives", "futures", "plans", "mortgages", "portfolios", "houses", "countries", "films", "steps", "events", "actions", "processes", "procedures", "twists", "paths", "caves", "caverns", "tunnels"};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepSynonym"))
		{
			words = new string[] {"step", "pace", "footstep"};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepVerb"))
		{
			words = new string[] {"walk", "step", "travel", "descend", "plod", "ascend", "climb", "descend", "progress", "wander"};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepVerbPast"))
		{
			words = new string[] {"seemed", "felt", "was", "became"};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepPrepositionFoot"))
		{
			words = new string[] {"underfoot", "beneath", "below", "between", "beyond", "under"};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepPrepositionSpace"))
		{
			words = new string[] {"through", "around", "between", "among", "alongside", "under", "over"};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepPrepositionTime"))
		{
			words = new string[] {"While", "During", "Throughout", "As you"};
		}

		return words[UnityEngine.Random.Range(0, words.Length)];
	}

	/// <summary>
	/// Both keys map to the same list, which includes an empty string, so an empty clause is one
	/// possible pick. Any other key makes the index throw.
	/// </summary>
	[Boo.Lang.DuckTyped]
	public virtual System.Object Clause(System.Object type)
	{
		string[] words = null;
		if (RuntimeServices.EqualityOperator(type, "StepClause1"))
		{
			words = new string[] {"through", "around", "between", "among", "alongside", "under", "over", string.Empty};
		}
		else if (RuntimeServices.EqualityOperator(type, "StepClause2"))
		{
			words = new string[] {"through", "around", "between", "among", "alongside", "under", "over", string.Empty};
		}

		return words[UnityEngine.Random.Range(0, words.Length)];
	}

	/// <summary>
	/// For "Step", all twelve templates are fully built, each calling Word several times, before
	/// one is chosen at random, so every call draws random words for every template. "Wall" has a
	/// single template.
	/// </summary>
	[Boo.Lang.DuckTyped]
	public virtual System.Object Sentence(System.Object type)
	{
		string[] sentences = null;
		if (RuntimeServices.EqualityOperator(type, "Wall"))
		{
			sentences = new string[]
			{
				"No " + Word("WallNoun1") + ". No " + Word("WallNoun1") + ". No " + Word("WallNoun1") + ". No " + Word("WallNoun1") + ". Only " + Word("WallAdjective") + " " + Word("WallNoun2") + " and " + Word("WallAdjective") + " " + Word("WallNoun2") + "."
			};
		}
		else if (RuntimeServices.EqualityOperator(type, "Step"))
		{
			sentences = new string[]
			{
				"That " + Word("StepAdjective") + " " + Word("StepPhenom") + ", the " + Word("StepPhenom") + " of " + Word("StepAdjective") + " " + Word("StepObjects") + " " + Word("StepPrepositionFoot") + " as you " + Word("StepVerb") + " another " + Word("StepSynonym") + " " + cardinalDir + ".",
				"Oh god, that " + Word("StepAdjective") + " " + Word("StepPhenom") + " as you " + Word("StepVerb") + " " + cardinalDir + ".",
				"It " + Word("StepVerbPast") + " like a " + Word("StepObject") + " but after " + tempPaceCount + " " + Word("StepSynonym") + "s " + cardinalDir + ", you're not sure.",
				"More " + Word("StepObjects") + " and " + Word("StepObjects") + " and " + Word("StepObjects") + " and " + Word("StepObjects") + " and " + Word("StepObjects") + " and " + Word("StepObjects") + "...",
				"What was that " + Word("StepPhenom") + "? How many " + Word("StepSynonym") + "s " + cardinalDir + " have you " + Word("StepVerb") + "ed? " + tempPaceCount + "?",
				"Another " + Word("StepObject") + Word("Punctuation") + " How many " + Word("StepSynonym") + "s " + cardinalDir + " must you " + Word("StepVerb") + "? " + tempPaceCount + "? " + (tempPaceCount + 1) + "? " + (tempPaceCount + 2) + "?",
				tempPaceCount + " " + Word("StepSynonym") + "s " + cardinalDir + Word("Punctuation") + " You continue to " + Word("StepVerb") + ".",
				"At first this " + Word("StepVerbPast") + " like a " + Word("StepObject") + " but after " + tempPaceCount + " " + Word("StepSynonym") + "s " + cardinalDir + ", you're not sure.",
				Word("StepPrepositionTime") + " " + Word("StepVerb") + "ing " + Word("StepPrepositionSpace") + " the " + Word("StepAdjective") + " " + Word("StepObjects") + "...",
				"You " + Word("StepVerb") + " " + Word("StepPrepositionSpace") + " the " + Word("StepAdjective") + " " + Word("StepObjects") + "...",
				"The " + Word("StepAdjective") + " " + Word("StepObjects") + " " + Word("StepVerb") + "ing " + Word("StepPrepositionFoot") + " as you " + Word("StepVerb") + "...",
				tempPaceCount + ", " + (tempPaceCount + 1) + ", " + (tempPaceCount + 2) + ", " + (tempPaceCount + 3) + ", " + (tempPaceCount + 4) + ", " + (tempPaceCount + 5) + ", " + (tempPaceCount + 6) + ", " + (tempPaceCount + 7) + ", " + (tempPaceCount + 8) + "..."
			};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote1"))
		{
			sentences = new string[] {"Pat squeezed through the crack in the wall. ", "We couldn't hear her on the other side. ", "A barrier of stone. ", "A hole in the impediment. ", "Pat's shoes on the ground. ", "You could almost hear her. ", "I remember waving my hand in front of my face and seeing a green limb. ", "A trick of the mind. ", "The plotter paper was notched. ", "Hooks on the printer rotated, dragging the paper across itself. ", "Folding, the paper parted from the stack. ", "There was black ink and the tick, tick, tick, of the mechanisms clicking. ", "Did the house on Ashtree lane everr exist in the first place? ", "An edited manuscript written by a blind man. ", "A blind man watching a black film. ", "A black film of a house that never existed. ", "A space too black to see. ", "A geometry bigger on the inside than on the outside. ", "A codex marked with black type. ", "Purple tattoos. ", "Purple fingernails. ", "Almost immediately, there was a glitch in the game. ", "A title responsible for founding a genre. ", "What do these aberration mean? ", "A problem with scrolling. ", "The variable rolled from 255 back to 0. ", "The emergence of the event so precise that few players would ever encounter it. ", "The result emerging from the confluence of multiple systems. ", "They called it a wrap-around glitch. ", "A pixel-perfect and frame-precise exploit could be executed on the first screen of the game. ", "The lamp is now on. ", "The debris room is filled with stuff washed in from the surface. ", "A low wide passage with cobbles. ", "plugged with mud and debris. ", "A note on the wall says 'MAGIC WORD XYZZY'. ", "A three foot black rod with a rusty star on an end. ", "You are in a splendid chamber thirty feet high. ", "An awkward canyon and a good passage. ", "A cheerful little bird is sitting here singing. "};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote2"))
		{
			sentences = new string[] {"She was making progress. ", "We couldn't hear her on the other side. ", "We didn't know it, but eventually Pat would discover new parts of the cave. ", "Karen never went there. ", "We tracked Pat's progress with a plotter. ", "We printed it out line by line. ", "The map developed as she dove deeper and deeper. ", "No noise, no movement, no nothing. ", "Pat continued. ", "We couldn't hear her in the cave. ", "Karen was in the house, looking after the kids. ", "Our kids were back at home. ", "I'm not sure they knew about the cave. ", "The text turned. ", "The codex became a flip-book. ", "The pages could not fit the text. ", "Digital authoring tools overlayed paragraph upon paragraph. ", "Photographs, comics, and other media appeared in the appendix. ", "When reading, the book rotates. ", "Burning page after page was necessary to light the text itself. ", "A text lit by its conflagration. ", "The book is a maze. ", "Hyrule is porous. ", "The map of Hyrule effaces the effects of the land. ", "Deterritorialize Hyrule. ", "Beyond the cartesian grid, Hyrule moves. ", "The space is not euclidian, it is programmatic. ", "The Lost Hills are endless. ", "These Lost Woods are infinite. "};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote3"))
		{
			sentences = new string[] {"It was so dark. ", "The wall occluded the woman. ", "There was a crack but I couldn't fit. ", "That's why she had to go alone. ", "The plotter printed line after line. ", "It was only later that I was able to make this game. ", "Karen snapped, 'Don't you dare go in there again, Navy.' ", "I just want to create a record of how Karen and I bought a small house in the country and moved in with our children. ", "'Karen and Will suffer through an endless night,'' he wrote. ", "By the following morning, Karen has already molded her desperation into a familiar pose of indifference. ", "Karen reiterated her previous plea and injunction with a sharp and abrupt rise in pitch. ", "Karen paces back and forth in the light of a September day, oblivious of the space. ", "Resistance to representation, however, is not the only difficulty posed by those replicating chambers and corridors. ", "As Karen discovers, the whole house defies any normal means of determining direction. ", "Somehow Wax ended up alone with Karen. ", "Karen did not erase the tape in the wall mounted camcorder. ", "Perhaps she wanted Navidson to see it. ", "The shot caught Karen and Wax alone in the kitchen. ", "Leader Richard Zopf and party members Pat and Will Crowther had trouble following the road in. ", "They cut down the valley early to find the entrance which was cleverly hidden by mud. ", "Pat and Will scratched their heads and the sand alternately. ", "Our our shovel scratched the gate, about 1.5 feet down. ", "It is, as one faces the hill, directly opposite the higher hole and next to the left bank. ", "We cleaned the gate and got the old lock to open. ", "The lock should be replaced with a Park service lock next trip. ", "The new lock should be well-oiled. ", "We relocked the gate, ascended the hill, and followed the road all the way back. ", "The ticks were minimal. "};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote4"))
		{
			sentences = new string[] {"After such a long time, so many days in the dark, Karen had to get out. ", "She had to leave the house. ", "She had to get away. ", "But the sun never rose. ", "The light never turned on. ", "As I plotted Pat's progress later, I could still sense the darkness of the cave. ", "Even on that white paper. ", "It was never entirely clear. ", "There were always operations outside of our control. ", "Outside of the control of the writer, the photographer, the film maker, the programmer. ", "That night Karen stayed in the living room, crying off and on. ", "Karen does not need to watch the tape twice. ", "Karen started dragging suitcases and boxes out in the rain. ", "The attempt offered her some measure of control. ", "Karen is upstairs placing her hair brushes, perfume and jewelry box in a bag. ", "The bedroom begins to collapse. ", "We watched the ceiling turn from white to ash-black and drop. ", "The walls closed in. ", "Karen’s already natural fear of the place was worsened by her severe claustrophobia. ", "Did Shigeru invent the stories of spelunking the caves of Kyoto? ", "What glitches did he discover when remembering the false cave? ", "Falling into his imaginary underworld, did Shigeru overload the variable? ", "What happened in that immersive environment, that Platonic cave? ", "As a boy growing up in post-war Japan, Shigeru made games. ", "Working with Kondo and Tezuka was like school. ", "He argued with Tezuka. "};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote5"))
		{
			sentences = new string[] {"The geological time of the cave. ", "Something that seemed older than the history of the earth. ", "Something that blended with the machinations of the computer. ", "The processor whirred as Pat stirred behind the wall. ", "I remember hearing Pat walk back towards me in the dark. ", "Shuffling closer and closer. ", "You could almost hear it. ", "But was it her? ", "Or was it Karen? ", "I can't remember which but I knew it was almost over. ", "Do you think such a place is possible? I have a structural enginner friend who's more than a little skeptical? ", "What about my character’s fear of darkness? ", "Pure fabrication. ", "The script was written by a man, right? ", "What self-respecting woman is afraid of the dark? ", "Women are everything that's internal and hidden. ", "Women are darkness. ", "Karen made sense of what that place was not. ", "This allowed her to see it as something other than her own personal fears and projections. ", "Karen fled with the children. ", "After that we got pretty drunk. ", "Though Karen and Navidson both went back to Ash Tree Lane, Karen did not go there for the house. ", "Karen, however, does not restrict her activities to just writing. ", "She frequently retreats outside. ", "We typed in all that survey data from muddy little books. ", "We entered the points into a 110-baud teletype to a PDP-1. ", "We generated plotting commands on huge rolls of paper tape. ", "We carried them over and plotted it outusing a salvaged Calcomp drum. ", "The plotter attached to a Honeywell 316 that was destined to become an ARPAnet IMP. ", "Magic words should look queer, and yet somehow be pronounceable. "};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote6"))
		{
			sentences = new string[] {"In the dark. ", "On Ashtree Lane. ", "Near a cave. ", "By a stream. ", "In Kentucky. ", "In the pages of a book. ", "On a CRT screen. ", "In the basement. ", "In a new house. ", "In a new relationship. ", "On our honeymoon. ", "As soon as I was in there, I started shivering. ", "It was so cold and dark. ", "I turned around to see where I was but where I'd come from was gone. ", "I started hyperventilating. ", "I couldn't breathe. ", "I was going to die. ", "Somehow I managed to keep moving on. ", "Like a bad dream. ", "We were in pitch blackness and then I saw, no...actually my eyes were closed. ", "We've died. ", "We've died and this is where you go after you die. ", "But it turned out to be just our front yard. ", "The house dissolved. ", "They may have left the house, but they will never be able to leave the memory of that place. ", "They exchanged vows in Vermont. ", "DARK(DUMMY) = TRUE IF LOCATION 'LOC' IS DARK. ", "WZDARK SAYS WHETHER THE 'LOC' HE'S LEAVING WAS DARK. ", "LMWARN SAYS WHETHER HE'S BEEN WARNED ABOUT LAMP GOING DIM. ", "THERE ARE ALSO LIMITS WHICH CANNOT BE EXCEEDED DUE TO THE STRUCTURE OF THE DATABASE. ", "(E.G., THE VOCABULARY USES N/1000 TO DETERMINE WORD TYPE, SO THERE CAN'T BE MORE THAN 1000 WORDS.) ", "AVOID MAKING THE COMPILER WORRY ABOUT MODIFYING THE DO INDEX. ", "ABOVE KLUGE IS TO AVOID AFOREMENTIONED F40 BUG. ", "NOW LOOK AT HOW SHE FINISHED AND HOW FAR SHE GOT. ", "MAXDIE AND NUMDIE TELL US HOW WELL SHE SURVIVED. ", "GAVEUP SAYS WHETHER SHE EXITED VIA QUIT. ", "DFLAG WILL TELL US IF HE SHE GOT SUITABLY DEEP INTO THE CAVE. ", "CLOSNG STILL INDICATES WHETHER SHE REACHED THE ENDGAME. ", "AND IF SHE GOT AS FAR AS 'CAVE CLOSED' (INDICATED BY CLOSED). ", "THEN BONUS IS ZERO FOR MUNDANE EXITS OR 133, 134, 135 IF SHE BLEW IT (SO TO SPEAK). ", "ASK IF SHE’s A WIZARD. IF SHE SAYS YES, MAKE HER PROVE IT. ", "RETURN TRUE IF SHE REALLY IS A WIZARD. "};
		}

		// An unknown type leaves sentences null, so this index throws.
		return sentences[UnityEngine.Random.Range(0, sentences.Length)];
	}

	/// <summary>
	/// Each footnote paragraph is eight independent Sentence draws joined together, so the same
	/// sentence can repeat. The array holds one element, so the random pick always returns it.
	/// </summary>
	[Boo.Lang.DuckTyped]
	public virtual System.Object Paragraph(System.Object type)
	{
		System.Object[] paragraphs = null;
		if (RuntimeServices.EqualityOperator(type, "Footnote1"))
		{
			paragraphs = new System.Object[] {string.Concat(Sentence("Footnote1"), Sentence("Footnote1"), Sentence("Footnote1"), Sentence("Footnote1"), Sentence("Footnote1"), Sentence("Footnote1"), Sentence("Footnote1"), Sentence("Footnote1"))};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote2"))
		{
			paragraphs = new System.Object[] {string.Concat(Sentence("Footnote2"), Sentence("Footnote2"), Sentence("Footnote2"), Sentence("Footnote2"), Sentence("Footnote2"), Sentence("Footnote2"), Sentence("Footnote2"), Sentence("Footnote2"))};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote3"))
		{
			paragraphs = new System.Object[] {string.Concat(Sentence("Footnote3"), Sentence("Footnote3"), Sentence("Footnote3"), Sentence("Footnote3"), Sentence("Footnote3"), Sentence("Footnote3"), Sentence("Footnote3"), Sentence("Footnote3"))};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote4"))
		{
			paragraphs = new System.Object[] {string.Concat(Sentence("Footnote4"), Sentence("Footnote4"), Sentence("Footnote4"), Sentence("Footnote4"), Sentence("Footnote4"), Sentence("Footnote4"), Sentence("Footnote4"), Sentence("Footnote4"))};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote5"))
		{
			paragraphs = new System.Object[] {string.Concat(Sentence("Footnote5"), Sentence("Footnote5"), Sentence("Footnote5"), Sentence("Footnote5"), Sentence("Footnote5"), Sentence("Footnote5"), Sentence("Footnote5"), Sentence("Footnote5"))};
		}
		else if (RuntimeServices.EqualityOperator(type, "Footnote6"))
		{
			paragraphs = new System.Object[] {string.Concat(Sentence("Footnote6"), Sentence("Footnote6"), Sentence("Footnote6"), Sentence("Footnote6"), Sentence("Footnote6"), Sentence("Footnote6"), Sentence("Footnote6"), Sentence("Footnote6"))};
		}

		return paragraphs[UnityEngine.Random.Range(0, paragraphs.Length)];
	}

	/// <summary>
	/// Sets the defaults. levelNumber starts at 1, the text lists start empty, the sentence fields
	/// start as spaces with a title of line breaks, and cardinalDir starts as "north".
	/// </summary>
	public BlindWalker()
	{
		speed = 3;
		jumpSpeed = 8;
		gravity = 20;
		moveDirection = Vector3.zero;
		levelNumber = 1;
		record = new UnityScript.Lang.Array();
		record2 = new UnityScript.Lang.Array();
		footnote = new UnityScript.Lang.Array();
		objectArray = new string[] {"lamp", "torch", "flashlight", "match"};
		titleSentence = "\n \n";
		timingSentence = " ";
		walkingSentence = " ";
		bumpingSentence = " ";
		trippingSentence = " ";
		adjustingSentence = " ";
		endingSentence = " ";
		cardinalDir = "north";
	}
}
