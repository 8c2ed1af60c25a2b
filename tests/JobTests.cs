/*
 * Drives the example's scene through its text commands and checks the game's behaviour job by job.
 * Each test gets a fresh Example from the constructor, with console output captured and saved
 * preferences removed. Tests then type command lines and read the scripts' static and wired
 * fields, the scene's object list and the captured output. Engine state is static, so tests run
 * one at a time.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/JOBS.md, through the example's scene and commands.</summary>
public class JobTests
{
	/// <summary>
	/// Collects what Animation.Play, Animation.Stop and Application.OpenURL write, so tests can
	/// look for those lines.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	Example game;

	public JobTests()
	{
		// PlayerPrefs reads this file on every call, so deleting it keeps a high score saved by an
		// earlier test out of this one.
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
		// Clears Scene.objects, resets screen size, delta time and input, rebuilds the scene and
		// plays its first frame, so Start has already run.
		game = new Example();
	}

	void Type(params string[] lines)
	{
		foreach (string line in lines)
		{
			game.Command(line);
		}
	}

	/// <summary>
	/// Prefabs are never added to Scene.objects, so only spawned copies carrying killob are found
	/// here.
	/// </summary>
	static GameObject[] Obstacles() => Scene.objects.Where(go => go.GetComponent<killob>() != null).ToArray();

	[Fact]
	public void MenuIsSetUpOnceOnEntry()
	{
		Assert.InRange(start.stage, 0, 29);
		Assert.Equal(35, start.speed);
		Assert.Equal("HighScore : 0", game.player.highscore.text);
		Assert.Equal("Tap To Play", game.player.tap.text);
		Assert.False(game.player.a.active || game.player.ac.active || game.player.dac.active || game.player.nhs.active);
		Assert.Contains("cam stops", output.ToString());
		Assert.Equal(0.4f, game.player.audio.volume);
		Assert.Equal(-10, game.player.transform.position.y);
		// Scene.Frame calls Start only on a script not yet started, so the stage must keep this
		// value after another frame.
		start.stage = 99;
		Type("wait");
		Assert.Equal(99, start.stage);
	}

	[Fact]
	public void OnlyATouchBelowTheTopThirdStartsARun()
	{
		// The screen is 720 high and touch y counts up from the bottom, so 480 is the two-thirds
		// line: 481 is in the top third, 480 is not.
		Type("touch 300 481 Began");
		Assert.Contains("OpenURL market://details?id=example.app.first", output.ToString());
		Assert.Equal(0, start.pos);
		Type("touch 300 480 Began");
		Assert.Equal(1, start.pos);
	}

	[Fact]
	public void DrivingFollowsTheHoldsAndTheTilt()
	{
		Type("touch 300 100 Began");
		Assert.Contains("plane plays up", output.ToString());
		// A leading number repeats the input: 300 frames with a held touch.
		Type("300 touch 1000 300 Stationary");
		Assert.Equal(160, start.speed);
		Assert.True(game.player.a.active);
		Type("touch 1000 300 Ended", "10 wait");
		Assert.False(game.player.a.active);
		Assert.Equal(155, start.speed);
		Type("300 wait", "5 touch 100 300 Moved");
		Assert.Equal(23, start.speed);
		Type("touch 100 300 Ended");
		Assert.Equal(35, start.speed);
		Type("tilt 0.9", "100 wait");
		Assert.Equal(21, game.player.car.position.x, 2);
		Type("tilt -0.104", "100 wait");
		Assert.Equal(-6, game.player.car.position.x, 2);
		Assert.Equal(((int)game.player.transform.position.z).ToString(), game.player.score.text);
	}

	[Fact]
	public void ACollisionEndsTheRunAndOnlyAHigherScoreIsKept()
	{
		Type("hit");
		Assert.Equal(0, start.pos);
		// Kept so the same inputs can be replayed below and reach the same score.
		string[] run = { "touch 300 100 Began", "100 touch 1000 300 Stationary", "hit" };
		Type(run);
		string score = game.player.score.text;
		Assert.Equal(" score : " + score, game.player.highscore.text);
		Assert.Equal("Home", game.player.tap.text);
		Assert.True(game.player.nhs.active);
		Assert.Equal(0.2f, game.player.audio.volume);
		Assert.Contains("plane plays down", output.ToString());
		Type("touch 300 481 Began");
		Assert.Contains("OpenURL market://details?id=example.app.second", output.ToString());
		Assert.Equal(2, start.pos);
		Type("touch 300 480 Began", "wait");
		Assert.Equal("HighScore : " + score, game.player.highscore.text);
		Assert.False(game.player.nhs.active);
		// The same run again ties the saved score.
		Type(run);
		Assert.Equal(" score : " + score, game.player.highscore.text);
		Assert.False(game.player.nhs.active);
	}

	[Fact]
	public void TerrainFollowsTheStage()
	{
		// Each case gives the stage set before the run, the terrain variant expected, and a
		// pattern for the backdrop texture; null means a hidden backdrop with no texture.
		foreach ((int stage, int variant, string backdrop) in new[] { (4, 1, "BackgroundTexture[1-5]"), (5, 4, null), (15, 3, null), (25, 2, "BackgroundTexture6") })
		{
			// A fresh Example per case, since Scene.objects is static and holds the previous
			// case's copies.
			game = new Example();
			start.stage = stage;
			Type("touch 300 100 Began", "3 wait");
			TerrainSpawner spawner = game.spawner;
			Assert.Same(new[] { spawner.TerrainVariant1, spawner.TerrainVariant2, spawner.TerrainVariant3, spawner.TerrainVariant4 }[variant - 1], spawner.terrain);
			Assert.True(spawner.terrain.active);
			Assert.Equal(backdrop != null, spawner.Background.active);
			Assert.Matches("^" + (backdrop ?? "") + "$", spawner.Background.renderer.material.mainTexture?.name ?? "");
			GameObject copy = Assert.Single(Scene.objects, go => go.name == "TerrainVariant" + variant + "(Clone)");
			Assert.Equal(300, copy.transform.position.z);
		}
	}

	[Fact]
	public void ObstacleRowsStayThreeAhead()
	{
		Type("touch 300 100 Began", "5 wait");
		// Groups copies by distance ahead: z 400 gives (400 - 250) / 150 = 1, the second row.
		var rows = Obstacles().GroupBy(go => (int)Math.Round((go.transform.position.z - 250) / 150)).ToArray();
		Assert.Equal(new[] { 0, 1, 2 }, rows.Select(row => row.Key).OrderBy(row => row));
		foreach (var row in rows)
		{
			Assert.InRange(row.Count(), 2, 3);
			Assert.Equal(row.Count(), row.Select(go => go.transform.position.x).Distinct().Count());
			foreach (GameObject go in row)
			{
				Assert.Contains(go.transform.position.x, new float[] { -18, -6, 6, 18 });
				Assert.InRange(go.transform.position.z - (250 + 150 * row.Key), -32, 29);
				Assert.Matches("^Obstacle[1-5]\\(Clone\\)$", go.name);
			}
		}
		// The player passes 250 on the 15th frame of 17.5 units.
		Type("dt 0.5", "14 wait");
		Assert.True(Obstacles().Max(go => go.transform.position.z) < 600);
		Type("wait");
		Assert.InRange(Obstacles().Max(go => go.transform.position.z), 670, 729);
	}

	[Fact]
	public void OncomingObstaclesMoveAlongTheirFacingAndGoBehindThePlayer()
	{
		Type("touch 300 100 Began", "3 wait");
		GameObject[] copies = Obstacles();
		Vector3[] before = copies.Select(go => go.transform.position).ToArray();
		Type("wait");
		for (int i = 0; i < copies.Length; i++)
		{
			Assert.Equal(before[i].x, copies[i].transform.position.x, 3);
			// Distance moved in one frame of 0.02 seconds, as a speed: moving 0.2 gives 10.
			Assert.InRange(Math.Round((before[i].z - copies[i].transform.position.z) / 0.02), 8, 12);
		}
		Type("dt 0.5", "20 wait");
		Assert.All(Obstacles(), go => Assert.True(go.transform.position.z + 30 >= game.player.transform.position.z));
		Assert.DoesNotContain(copies[0], Scene.objects);
		// The hit ends the run and the touch starts a new one, which is expected to leave no
		// obstacles.
		Type("hit", "touch 300 100 Began");
		Assert.Empty(Obstacles());
	}

	[Fact]
	public void FrameRateIsFramesOverTimeOnceHalfASecondHasPassed()
	{
		Type("dt 0.035", "14 wait");
		Assert.Equal("0", game.player.rate.text);
		Type("wait");
		Assert.Equal(15 / 0.51, float.Parse(game.player.rate.text), 3);
	}

	[Fact]
	public void EachPrefabButtonSpawnsOneMoreCopyAtTheOrigin()
	{
		for (int i = 1; i <= 6; i++)
		{
			Type("click " + (260 + 100 * i) + " 60");
			GameObject copy = Assert.Single(Scene.objects, go => go.name == "Type0" + i + "(Clone)");
			Assert.Equal(0, copy.transform.position.z);
		}
		// Two frames of a click on the first button add two copies, giving 6 + 2 = 8, so the
		// clicks at x 340 and at y 80 must miss every button.
		Type("2 click 360 60", "click 340 60", "click 360 80");
		Assert.Equal(8, Scene.objects.Count(go => go.name.StartsWith("Type0")));
	}

	[Fact]
	public void JumpObjectStepsByDeltaTimeOverTimeAndEndsOnTheTarget()
	{
		Type("dt 0.3");
		// The enumerator is stepped by hand, one MoveNext per frame, with 0.3 of a 1-second move
		// each: 3, 6, 9, then 10 once the fraction 1.2 is clamped to 1.
		IEnumerator steps = game.player.jumpObject(game.player.cam, new Vector3(0, 0, 0), new Vector3(10, 0, 0), 1);
		foreach (float x in new float[] { 3, 6, 9, 10 })
		{
			Assert.True(steps.MoveNext());
			Assert.Equal(x, game.player.cam.position.x, 3);
		}
		Assert.False(steps.MoveNext());
	}
}
