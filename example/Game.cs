// The start: builds the scene in code and plays it from typed commands.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game
{
	public GameManager manager;
	public GameObject level, cylinder, player;

	public Game()
	{
		// Set before loading, since LoadScene calls build at once; any later LoadScene call runs
		// Build again on this Game and reassigns manager, level, cylinder and player.
		SceneManager.build = Build;
		SceneManager.LoadScene("Game");
	}

	static void Main()
	{
		Game game = new();
		// Stops on quit or when input ends, since ReadLine then gives null and the pattern fails.
		while (!Application.quitting && Console.ReadLine() is string line)
		{
			Console.WriteLine(game.Play(line));
		}
	}

	static GameObject Place(float y, float z, GameObject parent)
	{
		GameObject placed = new();
		placed.transform.position = new Vector3(0, y, z);
		placed.transform.SetParent(parent?.transform);
		return placed;
	}

	static GameObject AddCollider(GameObject target, float radius, bool isTrigger)
	{
		Collider collider = target.AddComponent<Collider>();
		collider.radius = radius;
		collider.isTrigger = isTrigger;
		return target;
	}

	void Build()
	{
		GameObject menus = new();
		manager = menus.AddComponent<GameManager>();
		manager.canvas = menus.AddComponent<Canvas>();
		manager.PauseMenu = new();
		manager.GameOverMenu = new();
		manager.level = level = new();
		level.AddComponent<RotateAround>().speed = -2;
		cylinder = Place(0, 0, level);
		player = AddCollider(Place(5, 0, level), 0.5f, false);
		PlayerMove move = player.AddComponent<PlayerMove>();
		move.Speed = 2;
		move.sideSpeed = 5;
		move.edge = 3;
		move.cylinder = cylinder;
		// Parented to the player, so it follows the player's sideways moves 5 ahead.
		Spawner spawner = Place(0, 5, player).AddComponent<Spawner>();
		spawner.gameManager = manager;
		spawner.spawnParentObject = cylinder;
		GameObject obstacle = AddCollider(new(), 0.5f, true);
		// The template stays inactive, so the stub's frame neither updates it nor tests its
		// collider, and only its copies take part.
		obstacle.SetActive(false);
		obstacle.AddComponent<ObstacleStopPlayer>();
		spawner.obstacles = new[] { obstacle };
		// Left without a parent, so it stays fixed below the cylinder while the level turns.
		AddCollider(Place(0, -5, null), 4, true).AddComponent<DeSpawner>();
	}

	// Plays one command and returns the status line.
	public string Play(string command)
	{
		string[] words = command.Split(' ');
		// Set on every command, so left and right are held only for that command's frames and any
		// other word releases them.
		Input.held["Horizontal"] = words[0] == "left" ? -1 : words[0] == "right" ? 1 : 0;
		Input.held["escape"] = words[0] == "escape" ? 1 : 0;
		if (words[0] == "resume") { manager.PauseGame(false); }
		if (words[0] == "restart") { manager.ReloadScene(); }
		if (words[0] == "quit") { manager.QuitGame(); }
		// Defaults to 1 frame, and int.Parse throws if the second word is not a number. With
		// sideSpeed 5 and 0.02 s frames, "right 10" moves x to 1.00.
		for (int frames = words.Length > 1 ? int.Parse(words[1]) : 1; frames > 0; frames--)
		{
			MonoBehaviour.Frame();
		}
		// The cylinder's children are reported as obstacles.
		return $"x {player.transform.position.x:0.00}, moving {player.GetComponent<PlayerMove>().enabled}, canvas {manager.canvas.enabled}, "
			+ $"pause menu {manager.PauseMenu.activeSelf}, game over menu {manager.GameOverMenu.activeSelf}, obstacles {cylinder.transform.childCount}";
	}
}
