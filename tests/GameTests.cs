// One test a job of the game, run on the scenes that example/ builds, with keys held for what the
// hero does. The engine's scene is one static world, so the tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through its Host frame by frame, holding named keys, then checks object
/// positions, component fields and the lines written to Host.output. The constructor points output
/// at a fresh StringWriter before Scenes.Start(3), so anything the scene writes while building is
/// captured too. Find, At and Place read and move objects by part of their name; Hold and Wait
/// advance frames. Dispose runs after every test and fails it if any written line contains
/// "error:", even when its own asserts passed.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// Texts typed into the editor as right answers; they are passed through InlineData, so they
	/// must stay constants.
	/// </summary>
	const string skeletonAnswer = "public class sword {\nvoid arrayMaker(){\n\tstring[] newArray;\n\tfor(int i=0; i<100; i++){\n\tif(i%5){newArray[i]=\"bar\";}\n\telse if(i%3){newArray[i]=\"foo\";}\n\t}\n\tskeleton.vulnChecker(newArray);\n}\n}";
	const string ghostAnswer = "public class sword {\nvoid averageNumberCalc(){\n\t//calculate the average of\n\t//all given numbers\n\tint avg = 0;\n\tfor(int i=0; i<ghost.givenNums.length; i++){\n\tavg += ghost.givenNums[i];\n\t}\n\tavg = avg/ghost.givenNums.length;\n\tghost.vulnChecker(avg);\n}\n}";
	const string blockAnswer = "public class block {\nPosition currentPos;\nObject block;\nfloat speed = 10f;\nvoid blockMover(){\n\t//move the block\n\tPosition newPos = -1*(player.currentPos - currentPos);\n\tblock.Move(newPos * speed);\n}\n}";

	/// <summary>
	/// Collects sounds, prints and errors; tests search it with Contains or count whole lines, and
	/// it keeps growing through the whole test.
	/// </summary>
	readonly StringWriter said = new StringWriter();

	// Seed 3 lays the blocks' room on top, the skeletons' on the left and the ghosts' at the bottom.
	public GameTests()
	{
		Host.output = said;
		Scenes.Start(3);
	}

	public void Dispose()
	{
		Assert.DoesNotContain("error:", said.ToString());
	}

	/// <summary>
	/// Matches any part of a name and gives null when nothing matches, as the first test checks.
	/// </summary>
	static GameObject Find(string name)
	{
		return universalFunctions.universalObjectSearch(name);
	}

	/// <summary>
	/// Looked up on each use, so it still works after a restart builds a new player.
	/// </summary>
	static playerControl Hero { get { return Find("player").GetComponent<playerControl>(); } }

	static Vector3 At(string name)
	{
		return Find(name).transform.position;
	}

	static void Place(Vector3 position)
	{
		Find("player").transform.position = position;
	}

	static void Wait(int frames)
	{
		for (int i = 0; i < frames; i++) {
			Host.Frame();
		}
	}

	/// <summary>
	/// Keys joined by '+' are held together, e.g. "left+z" gives {"left","z"}. The extra frame with
	/// no key held releases them, so Hold(k, 1) runs two frames.
	/// </summary>
	static void Hold(string keys, int frames)
	{
		for (int i = 0; i < frames; i++) {
			Host.Frame(keys.Split('+'));
		}
		Host.Frame();
	}

	[Fact]
	public void ObjectSearchFindsAPartOfANameOrNothing()
	{
		Assert.Equal("player(Clone)", universalFunctions.universalObjectSearch("laye").name);
		Assert.Equal("moveableBlock (3)", universalFunctions.universalObjectSearch("Block (3").name);
		Assert.Null(universalFunctions.universalObjectSearch("dragon"));
	}

	[Fact]
	public void LevelPutsEachRoomOnOneSideAndTheKeyAtAnySpawner()
	{
		HashSet<string> spawnersUsed = new HashSet<string>();
		for (int seed = 1; seed <= 6; seed++) {
			Scenes.Start(seed);
			// A room above y 1 is on top, below -1 at the bottom, anything between on the left.
			string[] sides = new[] { "dungeon1", "dungeon2", "dungeon3" }.Select(room => At(room).y > 1 ? "top" : At(room).y < -1 ? "bottom" : "left").ToArray();
			Assert.Equal(new[] { "bottom", "left", "top" }, sides.OrderBy(side => side));
			// E.g. dungeon3 on the left gives index 1, so dunPos 2; all four skeletons must carry
			// it.
			int dun3Pos = Array.IndexOf(new[] { "top", "left", "bottom" }, sides[2]) + 1;
			for (int i = 0; i < 4; i++) {
				Assert.Equal(dun3Pos, Find("skeleton (" + i + ")").GetComponent<skeleton>().dunPos);
			}
			// Single throws unless exactly one spawner sits under the key; over seeds 1 to 6 all
			// three must be used.
			spawnersUsed.Add(new[] { "keySpawner1", "keySpawner2", "keySpawner3" }.Single(spawner => At(spawner) == At("key(Clone)")));
			Assert.NotNull(Find("player"));
			Assert.NotNull(Camera.main);
			Assert.NotNull(Find("hpBKG"));
			Assert.NotNull(Find("hpBar"));
			Assert.Null(Find("levelGenerator"));
		}
		Assert.Equal(3, spawnersUsed.Count);
	}

	[Fact]
	public void ArrowsWalkAndTurnTheHeroWhileCameraAndHealthBarFollow()
	{
		Vector3 offset = Camera.main.transform.position - At("player");
		foreach (var (key, facing, step) in new[] { ("right", 1, Vector3.right), ("left", 2, Vector3.left), ("up", 3, Vector3.up), ("down", 4, Vector3.down) }) {
			Vector3 before = At("player");
			// Ten frames of walking plus the release frame must move the hero exactly one unit.
			Hold(key, 10);
			Assert.Equal(facing, Hero.facing);
			Assert.True(At("player") == before + step, key);
			Assert.True(Camera.main.transform.position - At("player") == offset);
		}
		Hero.health = 60;
		Wait(1);
		// 60 health is expected to scale the bar to 120 while the background stays 200.
		Assert.Equal(120f, Find("hpBar").transform.localScale.x);
		Assert.Equal(200f, Find("hpBKG").transform.localScale.x);
	}

	[Fact]
	public void SwordSwingsOnTheFacingSideThenTheIdleWeaponComesBack()
	{
		// Turns left first, so the sword must appear two units to the hero's left.
		Hold("left", 1);
		Hold("z", 1);
		Assert.True(At("sword") == At("player") + new Vector3(-2, 0, 0));
		Assert.Null(Find("wepIdle"));
		Wait(20);
		Assert.Null(Find("sword"));
		Assert.NotNull(Find("wepIdle"));
	}

	[Theory]
	[InlineData("skeleton (1)", "arrayMaker", skeletonAnswer)]
	[InlineData("ghosts1", "averageNumberCalc", ghostAnswer)]
	[InlineData("moveableBlock (4)", "blockMover", blockAnswer)]
	public void HackingBeamOpensThePuzzleAndTheRightAnswerHacksTheKind(string target, string puzzle, string answer)
	{
		Place(At(target) + new Vector3(-4, 0, 0));
		Hold("x", 1);
		InputField editor = Find("editCode").GetComponent<InputField>();
		Assert.Contains(puzzle, editor.text);
		Assert.True(editor.isFocused);
		// The hero is frozen while the editor is open; success puts speed back to 20.
		Assert.Equal(0f, Hero.speed);

		editor.text = "wrong";
		// SendMessage calls OnMouseDown as a click on the button would.
		Find("compileButton").SendMessage("OnMouseDown");
		Assert.NotNull(Find("fail(Clone)"));
		Hold("escape", 1);
		Assert.Null(Find("fail(Clone)"));

		editor.text = answer;
		Find("compileButton").SendMessage("OnMouseDown");
		// The success popup only shows after one more frame.
		Wait(1);
		Assert.NotNull(Find("success(Clone)"));
		Assert.Null(Find("hackUI"));
		Assert.Equal(20f, Hero.speed);
		Assert.False(Hero.hacking);
		IEnumerable<bool> hacked = target.StartsWith("skeleton") ? Kind<skeleton>().Select(s => s.isHacked)
			: target.StartsWith("ghosts") ? Kind<ghost>().Select(g => g.isHacked) : Kind<moveBlock>().Select(b => b.isHacked);
		// Every enemy of the kind is hacked, not just the target: 4 skeletons, 2 ghosts or 7
		// blocks.
		Assert.Equal(target.StartsWith("skeleton") ? 4 : target.StartsWith("ghosts") ? 2 : 7, hacked.Count(isHacked => isHacked));

		// A second beam at a hacked target opens no editor.
		Place(At(target) + new Vector3(-4, 0, 0));
		Hold("x", 1);
		Assert.Null(Find("hackUI"));
	}

	static T[] Kind<T>()
	{
		return (T[])(object)UnityEngine.Object.FindObjectsOfType(typeof(T));
	}

	[Fact]
	public void SwordHurtsASkeletonOnlyOnceHacked()
	{
		skeleton bones = Find("skeleton (1)").GetComponent<skeleton>();
		Place(At("skeleton (1)") + new Vector3(-2.5f, 0, 0));
		Hold("z", 1);
		// An unhacked skeleton only plays its invulnerable sound and keeps 100 health.
		Assert.Contains("sound: skeletonInvulnerable", said.ToString());
		Assert.Equal(100, bones.health);
		Wait(30);

		bones.isHacked = true;
		Place(At("skeleton (1)") + new Vector3(-2.5f, 0, 0));
		Hold("z", 1);
		// Once hacked, each hit takes 25 and knocks it more than 4 units away.
		Assert.Equal(75, bones.health);
		Assert.True(Vector3.Distance(At("player"), bones.transform.position) > 4f);
		// The count includes the first hit's sound, so 4 hits take 100 to zero.
		Assert.Equal(4, SwingUntilGone("skeleton (1)", "sound: skeletonDamage"));
		Assert.Contains("sound: skeletonDeath", said.ToString());
		Assert.NotNull(Find("deathAnim"));
		Wait(30);
		Assert.Null(Find("deathAnim"));
	}

	// Swings at the enemy from its left until it is gone; gives how many times it was hurt.
	int SwingUntilGone(string name, string hurt)
	{
		// Capped at 20 swings so an enemy that never dies fails the assert below instead of
		// looping; the 20-frame wait lets the sword vanish before the next swing.
		for (int swing = 0; swing < 20 && Find(name) != null; swing++) {
			Place(At(name) + new Vector3(-2.5f, 0, 0));
			Hold("z", 1);
			Wait(20);
		}
		Assert.Null(Find(name));
		// Counts over all output so far, not only this call's swings.
		return said.ToString().Split('\n').Count(line => line.Trim() == hurt);
	}

	[Fact]
	public void HackedGhostsDieOnTheThirdHitAndTheWallOpens()
	{
		Find("ghosts1").GetComponent<ghost>().isHacked = true;
		Find("ghosts2").GetComponent<ghost>().isHacked = true;
		SwingUntilGone("ghosts1", "sound: ghostDamage");
		// Both ghosts' hits are counted together: 3 each gives 6.
		Assert.Equal(6, SwingUntilGone("ghosts2", "sound: ghostDamage"));
		Assert.Null(Find("ghostWall"));
		Assert.Contains("sound: wallOpen", said.ToString());
		Assert.DoesNotContain("sound cut: wallOpen", said.ToString());
	}

	[Fact]
	public void HackedBlockMovesAfterThirtyFramesOfPushingAndTheResetPutsItBack()
	{
		Vector3 start = At("moveableBlock (4)");
		// Standing just under the block, walking up pushes into it.
		Place(start + new Vector3(0, -1.1f, 0));
		Hold("up", 40);
		Assert.True(At("moveableBlock (4)") == start);

		Find("moveableBlock (4)").GetComponent<moveBlock>().isHacked = true;
		// Frames 1 to 29 of pushing leave it still; the 30th moves it more than a unit.
		for (int frame = 1; frame < 30; frame++) {
			Host.Frame("up");
		}
		Assert.True(At("moveableBlock (4)") == start);
		Host.Frame("up");
		Assert.True(At("moveableBlock (4)").y > start.y + 1f);

		// Standing on the reset spot puts the block back and plays a sound.
		Place(At("blockReset"));
		Wait(1);
		Assert.True(At("moveableBlock (4)") == start);
		Assert.Contains("sound: blocksReset", said.ToString());
	}

	[Fact]
	public void KeyOpensTheLockedDoorAndAHeartHeals()
	{
		Vector3 door = At("lockedDoor");
		// Walks left into the door from 2.2 units right; without the key the hero stays on the
		// right.
		Place(door + new Vector3(2.2f, 0, 0));
		Hold("left", 20);
		Assert.Contains("print: You need the key", said.ToString());
		Assert.NotNull(Find("lockedDoor"));
		Assert.True(At("player").x > door.x);

		Place(At("key(Clone)"));
		Wait(1);
		Assert.True(Hero.hasKey);
		Assert.Null(Find("key(Clone)"));

		Place(door + new Vector3(2.2f, 0, 0));
		Hold("left", 20);
		Assert.Contains("print: key used", said.ToString());
		Assert.Null(Find("lockedDoor"));

		Hero.health = 40;
		Place(At("heart"));
		Wait(2);
		Assert.Equal(100, Hero.health);
		// The heart turns after healing and is back at rest, w equal to 1, after 60 frames.
		Assert.True(Find("heart").transform.rotation.w < 0.99f);
		Wait(60);
		Assert.Equal(1f, Find("heart").transform.rotation.w);
	}

	[Fact]
	public void TouchingAnEnemyCostsFiveOnceAndAtZeroTheHeroDies()
	{
		// Ten frames in contact cost 5 only once.
		Place(At("skeleton (1)") + new Vector3(1.2f, 0, 0));
		Wait(10);
		Assert.Equal(95, Hero.health);

		Vector3 before = At("skeleton (3)") + new Vector3(-1.2f, 0, 0);
		Place(before);
		Wait(1);
		Assert.Equal(90, Hero.health);
		// A touch also throws the hero 3 units back to the left.
		Assert.True(At("player") == before + new Vector3(-3, 0, 0));

		// Five health and one touch bring it to zero: the player is removed and the game-over
		// screen shows.
		Hero.health = 5;
		Place(At("ghosts1"));
		Wait(3);
		Assert.Null(Find("player"));
		Assert.NotNull(Find("gameOver"));
		Assert.Contains("sound: heroDeath", said.ToString());
	}

	[Fact]
	public void ExitWinsAndTheWinScreenRestartsOrQuits()
	{
		Place(At("exit"));
		Wait(1);
		Assert.NotNull(Find("winScreen"));
		// Return restarts; the load waits until the end of a frame, hence Wait(2) before the new
		// player is found.
		Hold("return", 1);
		Wait(2);
		Assert.NotNull(Find("player"));

		Place(At("exit"));
		Wait(1);
		// Escape on the win screen sets Host.quit instead of restarting.
		Hold("escape", 1);
		Assert.True(Host.quit);
	}
}
