using System;
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

/// <summary>
/// The start: plays the host's part. It loads the scene, runs frames and delivers what a player
/// and the world would: taps on the buttons (Start, the skill, Pause, Resume, Revive, End game),
/// pickups, a jump, crashes.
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
		Host.Run(4f, Frame);
		// On the road: three pizzas, two candies, a Double Coin, then two pizzas counted twice; a jump.
		foreach (string tag in new[] { "Coin", "Coin", "Coin", "SecondaryCoin", "SecondaryCoin", "DoubleCoin", "Coin", "Coin" }) Scene.Touch(tag);
		Host.PressKey(KeyCode.UpArrow);
		Host.Frame(Frame);
		Console.WriteLine("Picked up " + DataManager.instance.GetLevelCoins(true) + " pizzas, " + DataManager.instance.GetLevelCoins(false) + " candies, " + PowerUpManager.powerUpPickupCount + " power-up; jumped " + DataManager.instance.GetJumpCount() + " time(s), in the air: " + PlayerController.instance.transform.position.y);
		// The skill bar fills; the button shows and its tap starts the skill, which runs for its frames.
		while (!SpriteMgr.instance.startSkillButtonCollider.activeSelf) Host.Frame(Frame);
		Scene.Tap(ClickType.StartSkillButton);
		Console.WriteLine("Skill bar full after " + DataManager.instance.GetDistance() + " units; skill " + PlayerController.instance.skillBarButton + " runs, machine guns on: " + (ProjectileManager.instance.tapNormal == 1));
		while (PlayerController.instance.skillBarButton != 0) Host.Frame(Frame);
		Console.WriteLine("Skill ended at " + DataManager.instance.GetDistance() + " units; the bar fills again: " + (SpriteMgr.instance.skillAccumulationBarAllowed == 1));
		while (DataManager.instance.GetDistance() < 520) Host.Frame(Frame);
		Console.WriteLine("Ran " + DataManager.instance.GetDistance() + " units; goal panel shows \"" + GUIManager.instance.inGameMissionCompleteText.text + "\": " + GUIManager.instance.inGameMissionCompletePanel.activeSelf);
		GUIManager.instance.inGameMissionCompletePanel.SendMessage("AnimationComplete");
		Host.Frame(Frame);

		Scene.Tap(ClickType.Pause);
		int before = DataManager.instance.GetDistance();
		Host.Run(2f, Frame);
		Console.WriteLine("Paused 2 s: distance " + before + " -> " + DataManager.instance.GetDistance());
		Scene.Tap(ClickType.Resume);
		Host.Run(2f, Frame);

		// The runner crashes into an obstacle and revives with one of this run's candies; at the
		// next crash the revive costs two, one more than are left, and the run ends.
		Scene.Touch("Obstacle");
		Host.Frame(Frame);
		Console.WriteLine("Crashed; revive prompt shows: " + SpriteMgr.instance.revivePanel.activeSelf);
		Scene.Tap(ClickType.Revive);
		Console.WriteLine("Revived for 1 candy: " + !SpriteMgr.instance.revivePanel.activeSelf);
		Host.Run(1f, Frame);
		Scene.Touch("Obstacle");
		Host.Frame(Frame);
		Scene.Tap(ClickType.Revive);
		Console.WriteLine("Revive for " + DataManager.instance.GetReviveCost() + " with " + DataManager.instance.GetLevelCoins(false) + " candy; \"purchase more\" shows: " + GameManager.instance.customPurchaseMoreRevive.activeSelf);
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
		Console.WriteLine("  jumps:      " + DataManager.instance.GetJumpCountTotal());
		Console.WriteLine("  saved coins: " + DataManager.instance.GetTotalCoins(true) + " pizzas, " + DataManager.instance.GetTotalCoins(false) + " candies");
	}
}
