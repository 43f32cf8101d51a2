/*
 * Drives the runner game through whole play sessions and checks both what the player sees and what
 * PlayerPrefs ends up holding. Each test builds the scene and steps one frame before reading any
 * singleton instance. It calls StartGame before running, pausing or picking things up. Time moves
 * in steps of F, and distance grows by 20 for each second of normal running, so most expected
 * values are plain multiples of 20. Crash is followed by DataManager.GameOver when a test checks
 * what a finished run saves.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;
using Xunit;

public class RunTests : Fresh
{
	// Whole binary fractions keep the distances exact.
	const float F = 0.125f;


	[Fact]
	public void DistanceAndScoreGrowWhileRunningAndStopWhilePaused()
	{
		// A saved best of 30 is passed at 1.5 seconds of running, so the effect is still off at
		// distance 20 and is on by 110.
		PlayerPrefs.SetInt("highScore", 30);
		Scene.Build();
		Host.Frame(F);
		SpriteMgr hud = SpriteMgr.instance;
		Assert.Equal(0, DataManager.instance.GetDistance());

		GameManager.instance.StartGame(false);
		// Eight frames of 0.125 seconds make one second of running, which gives a distance of 20.
		Host.Run(1f, F);
		Assert.Equal(20, DataManager.instance.GetDistance());

		GameManager.instance.PauseGame(true);
		// Time spent paused adds no distance.
		Host.Run(1f, F);
		Assert.Equal(20, DataManager.instance.GetDistance());
		// The HUD's counters and their digit-width backgrounds.
		Assert.Equal("20", hud.scoreCount.text);
		Assert.Equal("0", hud.pizzaCount.text);
		Assert.Equal("x1", hud.multiplierCount.text);
		// The background is picked by digit count: the two-digit score uses index 2, and the
		// one-digit pizza and candy counts use index 1.
		Assert.Same(hud.scoreBG[2], hud.scoreSprite.sprite);
		Assert.Same(hud.pizzaCandyBG[1], hud.pizzaSprite.sprite);
		Assert.Same(hud.pizzaCandyBG[1], hud.candySprite.sprite);
		// The saved best of 30 is not passed yet.
		Assert.False(HighscoreAnim.instance.renderer.enabled);
		GameManager.instance.PauseGame(false);

		// Running totals 5.5 seconds, so the distance is 110. At x1 the score equals the distance,
		// and the three-digit score moves to background 3.
		Host.Run(4.5f, F);
		Assert.Equal(110, DataManager.instance.GetScore());
		Assert.Same(hud.scoreBG[3], hud.scoreSprite.sprite);
		Assert.True(HighscoreAnim.instance.renderer.enabled);
		Assert.Same(AudioManager.instance.highscoreFireworksSoundEffectPass, HighscoreAnim.instance.audio.clip);
		Assert.True(HighscoreAnim.instance.audio.isPlaying);
		// The new-best effect shows once, for about five seconds.
		Host.Run(5.5f, F);
		// Another 5.5 seconds is past the effect's end, even though the score keeps climbing above
		// the old best.
		Assert.False(HighscoreAnim.instance.renderer.enabled);
		Assert.False(HighscoreAnim.instance.audio.isPlaying);
	}

	[Fact]
	public void FirstGoalPopsOnceAndRaisesTheSavedMultiplier()
	{
		Scene.Build();
		Host.Frame(F);
		GUIManager gui = GUIManager.instance;
		GameManager.instance.StartGame(false);
		// After 24.5 seconds (distance 490) the first goal is still open; one more second
		// (distance 510) meets it.
		Host.Run(24.5f, F);
		Assert.False(gui.inGameMissionCompletePanel.activeSelf);

		Host.Run(1f, F);
		Assert.True(gui.inGameMissionCompletePanel.activeSelf);
		// The pop-up text and sprite both use goal index 0. The goal's completion flag and the
		// multiplier, raised by 0.1, are saved right away.
		Assert.Equal("0", gui.inGameMissionCompleteText.text);
		Assert.Same(MissionManager.instance.completedMissionPopUpTexture[0], MissionManager.instance.completedMissionPopUp.sprite);
		Assert.Equal(1, PlayerPrefs.GetInt("completed0Saved"));
		Assert.Equal(1.1f, PlayerPrefs.GetFloat("multiplierSaved"), 3);

		// The panel's animation ends with its event, which hides it.
		gui.inGameMissionCompletePanel.SendMessage("AnimationComplete");
		Host.Frame(F);
		Assert.False(gui.inGameMissionCompletePanel.activeSelf);

		// Five more seconds bring no new goal, so the panel stays hidden. The score is the
		// distance times 1.1, truncated to an int.
		Host.Run(5f, F);
		Assert.False(gui.inGameMissionCompletePanel.activeSelf);
		Assert.Equal(1.1f, MissionManager.instance.GetScoreMultiplier(), 3);
		Assert.Equal((int)(DataManager.instance.GetDistance() * 1.1f), DataManager.instance.GetScore());
	}

	[Fact]
	public void GameOverChecksTheGoalsThenSavesTheRun()
	{
		PlayerPrefs.SetInt("Coins", 40);
		PlayerPrefs.SetInt("lifeTimeDistance", 1000);
		Scene.Build();
		// Without instant notification only the game-over check runs.
		MissionManager.instance.instantGUINotification = false;
		Host.Frame(F);
		GameManager.instance.StartGame(false);
		Host.Run(26f, F);
		Crash();
		// Notification is off, so the goal passed on the way to 520 is not saved after the crash
		// until GameOver runs.
		Assert.Equal(0, PlayerPrefs.GetInt("completed0Saved"));
		Assert.Equal(520, DataManager.instance.GetDistance());

		// GameOver saves a lifetime distance of 1000 + 520 = 1520, a farthest run of 520, the best
		// score and one play. The 40 coins are unchanged because nothing was picked up.
		DataManager.instance.GameOver();
		Assert.Equal(1, PlayerPrefs.GetInt("completed0Saved"));
		Assert.Equal(1.1f, PlayerPrefs.GetFloat("multiplierSaved"), 3);
		Assert.Equal(1520, PlayerPrefs.GetInt("lifeTimeDistance"));
		Assert.Equal(520, DataManager.instance.getFarthestDistance());
		Assert.Equal(DataManager.instance.GetScore(), DataManager.instance.GetHighScore());
		Assert.Equal(1, DataManager.instance.GetPlayCount());
		Assert.Equal(40, DataManager.instance.GetTotalCoins(true));

		// TextMgr shows the saved numbers and this run's.
		GUIManager.instance.ShowGUI(GUIState.EndGame);
		Host.Frame(F);
		// The first TextMgr found, inactive ones included, shows distances with an "m" suffix.
		TextMgr text = Scene.root.GetComponentsInChildren<TextMgr>(true)[0];
		Assert.Equal("520m", text.gameOver_levelDistanceValue.text);
		Assert.Equal(DataManager.instance.GetScore().ToString(), text.gameOver_levelScoreValue.text);
		Assert.Equal(DataManager.instance.GetScore().ToString(), text.statistics_highestScoreValue.text);
		Assert.Equal("520m", text.statistics_farthestRunValue.text);
		Assert.Equal("1520m", text.statistics_totalDistanceValue.text);
		Assert.Equal("1", text.statistics_totalGamesValue.text);
		Assert.Equal("x1", text.statistics_MultiplierValue.text);
		Assert.Equal("40", text.store_CashAvailableValue.text);
	}

	[Fact]
	public void PickupsAreCountedDoubledUnderDoubleCoinAndSavedAtGameOver()
	{
		PlayerPrefs.SetInt("Coins", 10);
		Scene.Build();
		Host.Frame(F);
		GameManager.instance.StartGame(false);
		// A touched pizza is switched off.
		GameObject pizza = Scene.Touch("Coin");
		Assert.False(pizza.activeSelf);
		Scene.Touch("SecondaryCoin");
		// The candy counts once. After DoubleCoin each pizza counts two, so the two pizzas give 1
		// + 2 = 3.
		Scene.Touch("DoubleCoin");
		Assert.True(PowerUpManager.instance.doubleCoinCircleBar.activeSelf);
		Scene.Touch("Coin");
		Host.Frame(F);
		Assert.Equal(3, DataManager.instance.GetLevelCoins(true));
		Assert.Equal(1, DataManager.instance.GetLevelCoins(false));
		Assert.Equal("3", SpriteMgr.instance.pizzaCount.text);
		Assert.Equal("1", SpriteMgr.instance.candyCount.text);

		Crash();
		DataManager.instance.GameOver();
		// GameOver adds the run's 3 pizzas to the saved 10, and the one candy to none. DoubleCoin
		// is the only power pickup.
		Assert.Equal(13, DataManager.instance.GetTotalCoins(true));
		Assert.Equal(1, DataManager.instance.GetTotalCoins(false));
		Assert.Equal(1, DataManager.instance.TotalLifetimePowerPickUp());
	}

	[Fact]
	public void PowerUpLastsLongerForEachLevelAndEndsWithItsGearHidden()
	{
		Scene.Build();
		Host.Frame(F);
		PowerUpManager powerUps = PowerUpManager.instance;
		PlayerController player = PlayerController.instance;
		GameManager.instance.StartGame(false);
		Scene.Touch("SpeedBoost");
		Assert.True(powerUps.speedBoostCircleBar.activeSelf);
		Assert.True(player.powerUpParticlesThree.activeSelf);
		Assert.Equal(1, GUIManager.powerUpinProgress);
		Assert.True(powerUps.audio.isPlaying);
		// Level 0: ten seconds, at twice the speed.
		Host.Run(9.875f, F);
		Assert.Equal(395, DataManager.instance.GetDistance());
		Assert.Equal(1, PowerUpManager.speedBoostActive);
		// The later 420 means the step that ends the boost still counts at double speed: 395 + 5 =
		// 400, then 20 more for the next normal second.
		Host.Run(0.125f, F);
		Assert.False(powerUps.speedBoostCircleBar.activeSelf);
		Assert.False(player.powerUpParticlesThree.activeSelf);
		Assert.Equal(0, PowerUpManager.speedBoostActive);
		Assert.Equal(0, GUIManager.powerUpinProgress);
		Assert.False(powerUps.audio.isPlaying);
		Host.Run(1f, F);
		Assert.Equal(420, DataManager.instance.GetDistance());

		// Level 2: twenty seconds.
		PlayerPrefs.SetInt("MagnetLevel", 2);
		Scene.Touch("Magnet");
		// The magnet is still on just before twenty seconds and off after the step that reaches
		// them.
		Host.Run(19.875f, F);
		Assert.True(powerUps.coinMagnetCircleBar.activeSelf);
		Assert.True(player.magnetHolder.activeSelf && player.coinMagnetTrigger.activeSelf);
		Host.Run(0.125f, F);
		Assert.False(powerUps.coinMagnetCircleBar.activeSelf);
		Assert.False(player.magnetHolder.activeSelf || player.coinMagnetTrigger.activeSelf);

		// A new pickup ends the one in progress; the Hovery's two shields go on and off together.
		Scene.Touch("Magnet");
		Scene.Touch("Hovery");
		// Taking the Hovery has already removed the second Magnet's holder and bar.
		Assert.False(player.magnetHolder.activeSelf || powerUps.coinMagnetCircleBar.activeSelf);
		Assert.True(player.OnePlusLifeCollider.collider.enabled && player.OnePlusLifeColliderSlider.collider.enabled);
		Scene.Touch("DoubleCoin");
		Assert.False(player.OnePlusLifeCollider.collider.enabled || player.OnePlusLifeColliderSlider.collider.enabled);
		Assert.True(powerUps.doubleCoinCircleBar.activeSelf);
		// SpeedBoost, two Magnets, Hovery and DoubleCoin make five pickups.
		Assert.Equal(5, PowerUpManager.powerUpPickupCount);

		// Goal 54, 5000 pizzas in a run with no magnet, waits for a run without one.
		for (int i = 0; i < 2500; i++) Scene.Touch("Coin");
		Host.Run(2f, F);
		Crash();
		DataManager.instance.GameOver();
		Assert.Equal(0, PlayerPrefs.GetInt("completed54Saved"));
		// A new run with only DoubleCoin reaches 5000 and saves the goal without any GameOver.
		GameManager.instance.StartGame(false);
		Scene.Touch("DoubleCoin");
		for (int i = 0; i < 2500; i++) Scene.Touch("Coin");
		Host.Run(2f, F);
		Assert.Equal(1, PlayerPrefs.GetInt("completed54Saved"));
	}

	[Fact]
	public void JumpsAndSlidesCountOnlyWhileRunningAndAJumpGoalIsMet()
	{
		Scene.Build();
		Host.Frame(F);
		PlayerController player = PlayerController.instance;
		// A jump before StartGame neither counts nor moves the player.
		Host.PressKey(KeyCode.UpArrow);
		Host.Frame(F);
		Assert.Equal(0f, player.transform.position.y);

		GameManager.instance.StartGame(false);
		Host.PressKey(KeyCode.UpArrow);
		Host.Frame(F);
		Assert.Equal(1, DataManager.instance.GetJumpCount());
		// A jump lifts the player to 3 in its first frame, and the player has landed within 0.75
		// seconds.
		Assert.Equal(3f, player.transform.position.y);
		Host.Run(0.75f, F);
		Assert.Equal(0f, player.transform.position.y);

		// A slide counts once, and its particles are gone within 0.75 seconds.
		Host.PressKey(KeyCode.DownArrow);
		Host.Frame(F);
		Assert.Equal(1, DataManager.instance.GetSlideCount());
		Assert.True(player.slideParticles.activeSelf);
		Host.Run(0.75f, F);
		Assert.False(player.slideParticles.activeSelf);

		GameManager.instance.PauseGame(true);
		// While paused the key press is ignored, so the jump count stays at 1.
		Host.PressKey(KeyCode.UpArrow);
		Host.Frame(F);
		Assert.Equal(1, DataManager.instance.GetJumpCount());
		GameManager.instance.PauseGame(false);

		// Goal 4: a hundred jumps in one run.
		for (int i = 1; i < 99; i++)
		{
			// The loop makes 98 jumps, one frame apart, on top of the earlier one, for 99 in all.
			Host.PressKey(KeyCode.UpArrow);
			Host.Frame(F);
		}
		// The pause lets the player land; the 100th jump then saves goal 4 within its own frame.
		Host.Run(0.25f, F);
		Assert.Equal(0, PlayerPrefs.GetInt("completed4Saved"));
		Host.PressKey(KeyCode.UpArrow);
		Host.Frame(F);
		Assert.Equal(1, PlayerPrefs.GetInt("completed4Saved"));
		Crash();
		DataManager.instance.GameOver();
		// GameOver adds the run's 100 jumps and one slide to the lifetime totals.
		Assert.Equal(100, DataManager.instance.GetJumpCountTotal());
		Assert.Equal(1, DataManager.instance.GetSlideCountTotal());
	}

	[Fact]
	public void ReviveIsPaidInCandiesThatCostMoreEachTime()
	{
		Scene.Build();
		Host.Frame(F);
		GameManager game = GameManager.instance;
		game.StartGame(false);
		Host.Run(1f, F);
		Crash();
		// A crash opens the revive panel and hides the player model. Distance stops growing while
		// the panel waits.
		Assert.True(SpriteMgr.instance.revivePanel.activeSelf);
		Assert.False(PlayerController.instance.LowPoly.renderer.enabled);
		Host.Run(1f, F);
		Assert.Equal(20, DataManager.instance.GetDistance());

		// No candies: the revive menu turns to its "purchase more" menu.
		game.TryRevive();
		Assert.False(game.reviveOverallMenu.activeSelf);
		Assert.True(game.customPurchaseMoreRevive.activeSelf);
		Assert.True(SpriteMgr.instance.revivePanel.activeSelf);

		// With 3 candies the first revive costs 1, leaving 2. Running then resumes at 20 per
		// second, so the distance reaches 40.
		PlayerPrefs.SetInt("SecondaryCoins", 3);
		game.TryRevive();
		Assert.False(SpriteMgr.instance.revivePanel.activeSelf);
		Assert.True(PlayerController.instance.LowPoly.renderer.enabled);
		Assert.Equal(2, DataManager.instance.GetTotalCoins(false));
		Assert.Equal(1, DataManager.instance.reviveTotalTimes());
		Assert.Equal(1, DataManager.instance.TotalRevive());
		Host.Run(1f, F);
		Assert.Equal(40, DataManager.instance.GetDistance());

		Crash();
		// The second revive costs 2 and spends the last 2 candies. A third crash finds none, so
		// the purchase menu opens again.
		Assert.Equal(2, DataManager.instance.GetReviveCost());
		game.TryRevive();
		Assert.Equal(0, DataManager.instance.GetTotalCoins(false));
		Crash();
		game.TryRevive();
		Assert.True(game.customPurchaseMoreRevive.activeSelf);
	}

	[Fact]
	public void DroppedRunSavesNothing()
	{
		Scene.Build();
		Host.Frame(F);
		GameManager.instance.StartGame(false);
		Host.Run(2f, F);
		GameManager.instance.PauseGame(true);
		// Restarting from pause puts the player back at z = 0. One frame of 0.125 seconds at 20
		// per second gives 2.5, which reads as distance 2.
		GameManager.instance.RestartGameSpecial(true);
		Assert.Equal(0f, PlayerController.instance.transform.position.z);
		Host.Frame(F);
		Assert.True(GUIManager.instance.inGamePanel.activeSelf);
		Assert.Equal(2, DataManager.instance.GetDistance());

		Host.Run(1f, F);
		GameManager.instance.PauseGame(true);
		// Leaving for the main menu clears the distance and saves neither a play nor any lifetime
		// distance.
		GameManager.instance.BackToMainMenuSpecial(true);
		Host.Run(1f, F);
		Assert.True(GUIManager.instance.mainMenuPanel.activeSelf);
		Assert.Equal(0, DataManager.instance.GetDistance());
		Assert.Equal(0, DataManager.instance.GetPlayCount());
		Assert.Equal(0, PlayerPrefs.GetInt("lifeTimeDistance"));
	}
}
