using System;
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

/// <summary>
/// The start: plays the host's part. It loads the scene, runs frames and delivers what a player
/// and the world would: taps on the buttons (Start, Pause, Resume, Revive, End game), a crash.
/// </summary>
public static class Program
{
	// A whole binary fraction keeps the distances exact.
	const float Frame = 1f / 32f;

	public static void Main()
	{
		Scene.Build();
		Host.Frame(Frame);
		Console.WriteLine("Main menu shown: " + GUIManager.instance.mainMenuPanel.activeSelf);

		Scene.Tap(ClickType.StartGame);
		Host.Run(26f, Frame);
		Console.WriteLine("Ran " + DataManager.instance.GetDistance() + " units; goal panel shows \"" + GUIManager.instance.inGameMissionCompleteText.text + "\": " + GUIManager.instance.inGameMissionCompletePanel.activeSelf);
		GUIManager.instance.inGameMissionCompletePanel.SendMessage("AnimationComplete");
		Host.Frame(Frame);

		Scene.Tap(ClickType.Pause);
		int before = DataManager.instance.GetDistance();
		Host.Run(2f, Frame);
		Console.WriteLine("Paused 2 s: distance " + before + " -> " + DataManager.instance.GetDistance());
		Scene.Tap(ClickType.Resume);
		Host.Run(2f, Frame);

		// The runner crashes into an obstacle; with no candies to revive, the run ends.
		GameObject obstacle = new GameObject("Rock");
		obstacle.tag = "Obstacle";
		PlayerController.instance.SendMessage("OnTriggerEnter", obstacle.AddComponent<BoxCollider>());
		Host.Frame(Frame);
		Console.WriteLine("Crashed; revive prompt shows: " + SpriteMgr.instance.revivePanel.activeSelf);
		Scene.Tap(ClickType.Revive);
		Console.WriteLine("Revive with " + DataManager.instance.GetTotalCoins(false) + " candies; \"purchase more\" shows: " + GameManager.instance.customPurchaseMoreRevive.activeSelf);
		Scene.Tap(ClickType.backToReviveFromCustomShopPizzaPackMenu);
		Scene.Tap(ClickType.EndGameFromRevive);
		Host.Frame(Frame);
		Console.WriteLine("End-game screen shows: " + GUIManager.instance.endGamePanel.activeSelf);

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
