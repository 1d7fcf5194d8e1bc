/*
 * Drives the game with Game.Play commands, as the console does, and checks the status line or
 * components after a set number of frames. xUnit makes a new Tests instance, and so a new Game,
 * for each test, and each new Game's LoadScene clears the static scene and coroutine lists.
 */
using UnityEngine;
using Xunit;

public class Tests
{
	Game game = new();

	bool Turning() => game.level.GetComponent<RotateAround>().enabled;
	Spawner Spawner() => game.level.GetComponentInChildren<Spawner>();

	[Fact]
	public void MovingSidewaysStopsAtTheEdges()
	{
		// At 0.1 a frame, 10 frames give x 1.00, and the edge at 3 stops the player at 2.99 going
		// right and at -2.99 going left.
		Assert.StartsWith("x 1.00,", game.Play("right 10"));
		Assert.StartsWith("x 2.99,", game.Play("right 30"));
		Assert.StartsWith("x -2.99,", game.Play("left 70"));
	}

	[Fact]
	public void LevelTurnsAroundTheCylinder()
	{
		game.player.GetComponent<PlayerMove>().enabled = false;
		game.Play("wait 45");
		// With moving off, 45 frames carry the player a quarter turn, from z 0 to z -5.
		Assert.Equal(-5, game.player.transform.position.z, 2);
	}

	[Fact]
	public void SpawnerSendsObstaclesWhenItHasSome()
	{
		Assert.EndsWith("obstacles 0", game.Play("wait 50"));
		Assert.EndsWith("obstacles 1", game.Play("wait 1"));
		game = new();
		// The new Game replaced the scene, so Spawner() finds the new level's spawner.
		Spawner().obstacles = new GameObject[0];
		Assert.EndsWith("obstacles 0", game.Play("wait 60"));
	}

	[Fact]
	public void ObstacleEndsTheRun()
	{
		Assert.Contains("False, canvas True, pause menu False, game over menu True", game.Play("wait 100"));
		Assert.False(Turning() || Spawner().spawning);
		Assert.Contains("pause menu False", game.Play("escape"));
	}

	[Fact]
	public void DodgedObstacleIsDespawned()
	{
		game.Play("wait 55");
		game.Play("right 20");
		Assert.Matches("x 2.00, moving True.*obstacles 1", game.Play("wait 45"));
	}

	[Fact]
	public void EscapePausesAndResumeGoesOn()
	{
		Assert.Contains("False, canvas True, pause menu True, game over menu False, obstacles 0", game.Play("escape 60"));
		Assert.False(Turning() || Spawner().spawning);
		Assert.Matches("moving True, canvas False.*obstacles 1", game.Play("resume 50"));
		Assert.True(Turning() && Spawner().spawning);
	}

	[Fact]
	public void RestartGivesAFreshRunAndQuitAsksToQuit()
	{
		game.Play("wait 100");
		Assert.Contains("moving True, canvas False", game.Play("restart"));
		game.Play("quit");
		Assert.True(Application.quitting);
	}
}
