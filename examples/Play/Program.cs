using System;
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

/// <summary>
/// The start: plays the host's part. It loads the scene, runs frames and delivers what a player
/// and the world would: the Start button, a pause and a resume, a crash, the end of the run.
/// </summary>
public static class Program
{
	const float Frame = 1f / 30f;

	public static void Main()
	{
		Scene.Build();
		Host.Frame(Frame);
		Console.WriteLine("Main menu shown: " + GUIManager.instance.mainMenuPanel.activeSelf);

		// The Start button.
		GameManager.instance.StartGame(false);
		SpriteMgr.instance.startGameStatus(true);
		Host.Run(26f, Frame);
		Console.WriteLine("Ran " + DataManager.instance.GetDistance() + " units; goal panel shows \"" + GUIManager.instance.inGameMissionCompleteText.text + "\": " + GUIManager.instance.inGameMissionCompletePanel.activeSelf);
		GUIManager.instance.inGameMissionCompletePanel.SendMessage("AnimationComplete");
		Host.Frame(Frame);

		// A pause and a resume, as the pause panel does them.
		GameManager.instance.PauseGame(true);
		Time.timeScale = 0;
		int before = DataManager.instance.GetDistance();
		Host.Run(2f, Frame);
		Console.WriteLine("Paused 2 s: distance " + before + " -> " + DataManager.instance.GetDistance());
		GameManager.instance.PauseGame(false);
		Time.timeScale = 1;
		Host.Run(2f, Frame);

		// The runner crashes into an obstacle; the revive prompt is left and the run ends.
		GameObject obstacle = new GameObject("Rock");
		obstacle.tag = "Obstacle";
		PlayerController.instance.SendMessage("OnTriggerEnter", obstacle.AddComponent<BoxCollider>());
		Host.Frame(Frame);
		Console.WriteLine("Crashed; revive prompt shows: " + SpriteMgr.instance.revivePanel.activeSelf);
		DataManager.instance.GameOver();
		GUIManager.instance.ShowGUI(GUIState.EndGame);
		Host.Frame(Frame);

		int goals = 0;
		for (int i = 0; i < 71; i++) goals += PlayerPrefs.GetInt("completed" + i + "Saved");
		Console.WriteLine("Game over.");
		Console.WriteLine("  distance:   " + DataManager.instance.GetDistance());
		Console.WriteLine("  score:      " + DataManager.instance.GetScore());
		Console.WriteLine("  multiplier: " + MissionManager.instance.GetScoreMultiplier().ToString("0.0"));
		Console.WriteLine("  goals done: " + goals);
		Console.WriteLine("  high score: " + DataManager.instance.GetHighScore());
		Console.WriteLine("  saved coins: " + DataManager.instance.GetTotalCoins(true) + " pizzas, " + DataManager.instance.GetTotalCoins(false) + " candies");
	}
}
