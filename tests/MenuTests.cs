/*
 * Drives the built scene through taps and timed frames, then checks panels, manager fields,
 * PlayerPrefs and the counters kept by the ad, purchase and Facebook classes. Each test starts
 * from the reset in Fresh's constructor and calls Launch once. It then alternates Tap, Host.Frame
 * and Host.Run, so order matters: every assertion reads the state left by the frames before it.
 * Launch and Tap each add one frame of F seconds, and many expected numbers are frame counts at
 * that step, such as the skill bar's count of one per running frame. Some tests store PlayerPrefs
 * before Launch so the scene starts from those values.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using InfiniteRunner.Game;
using InfiniteRunner.Player;
using Toolbox;
using Xunit;

public class MenuTests : Fresh
{
	/// <summary>
	/// Every frame in these tests lasts 0.125 s, so Host.Run(s, F) spans s / 0.125 frames; for
	/// example, 12 s is 96 frames.
	/// </summary>
	const float F = 0.125f;

	/// <summary>
	/// Builds the scene and lets one frame pass, so start-up code has run before a test looks at
	/// anything.
	/// </summary>
	static void Launch()
	{
		Scene.Build();
		Host.Frame(F);
	}

	/// <summary>
	/// Each tap is followed by one frame, and that frame counts toward per-frame counters such as
	/// the skill bar.
	/// </summary>
	static void Tap(ClickType clickType)
	{
		Scene.Tap(clickType);
		Host.Frame(F);
	}


	[Fact]
	public void PauseFreezesTheRunAndRestartsResetTheSkills()
	{
		Launch();
		Tap(ClickType.StartGame);
		// Starting a run clears the flag that allows the start button.
		Assert.Equal(0, SpriteMgr.instance.startButtonLoginAllowed);
		// After 24 seconds of running, a projectile sound and a sound effect are started so that
		// the pause has something to stop.
		Host.Run(24f, F);
		ProjectileManager.instance.audioReplayLoop();
		AudioManager.instance.PlaySoundEffect(SoundEffects.collectedGiftSounddEffect);
		Tap(ClickType.Pause);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(ProjectileManager.instance.audio.isPlaying);
		// The effects pause; the music goes on.
		Assert.False(Plays(SoundEffects.collectedGiftSounddEffect));
		Assert.True(MusicPlays());
		Assert.True(GameManager.instance.panelPause.activeSelf);
		// Distance and skill count are taken at the pause so the paused frames can be measured
		// against them.
		int distance = DataManager.instance.GetDistance();
		int skillBar = DataManager.skillBarReload;
		// The goal checks stop too: the first goal's 500 units, passed while paused, count only
		// after the resume.
		PlayerController.instance.transform.Translate(new Vector3(0, 0, 40));
		// These are sixteen paused frames (2 / 0.125). Only the direct move of 40 shows in the
		// distance, and the skill count does not grow.
		Host.Run(2f, F);
		Assert.Equal(distance + 40, DataManager.instance.GetDistance());
		Assert.Equal(0, PlayerPrefs.GetInt("completed0Saved"));
		Assert.Equal(skillBar, DataManager.skillBarReload);

		// Resuming restores a time scale of 1 and restarts the paused projectile sound and sound
		// effect.
		Tap(ClickType.Resume);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(ProjectileManager.instance.audio.isPlaying);
		Assert.True(Plays(SoundEffects.collectedGiftSounddEffect));
		Assert.False(GameManager.instance.panelPause.activeSelf);
		// Four running frames after the resume are enough for the first goal to be saved.
		Host.Run(0.5f, F);
		Assert.Equal(1, PlayerPrefs.GetInt("completed0Saved"));

		// A skill and a power-up in progress, then Restart from the pause panel.
		Host.Run(12.75f, F);
		Assert.True(SpriteMgr.instance.startSkillButtonCollider.activeSelf);
		Tap(ClickType.StartSkillButton);
		Assert.Equal(1, ProjectileManager.instance.tapNormal);
		// Skill three's flag is set by hand and a Hovery is picked up, so Restart has an expert
		// skill and a power-up to clear.
		PlayerAnimation.instance.skillExpert = 1;
		Scene.Touch("Hovery");
		Tap(ClickType.Pause);
		// The asserts below check that skills, power-ups and the skill bar return to a new run's
		// values after Restart.
		Tap(ClickType.Restart);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(MusicPlays());
		Assert.Equal(0, ProjectileManager.instance.tapNormal);
		Assert.Equal(1, ProjectileManager.instance.canTapSkillOne);
		Assert.Equal(100, ProjectileManager.instance.skill1BulletTimeFrame);
		Assert.Equal(0, PlayerAnimation.instance.skillExpert);
		Assert.Equal(0, PowerUpManager.hoveryActive);
		Assert.False(PowerUpManager.instance.hoveryCircleBar.activeSelf);
		// The skill bar count restarts from zero, and the Restart tap's frame already makes it 1.
		Assert.Equal(1, DataManager.skillBarReload);
		Assert.Equal(1, SpriteMgr.instance.skillAccumulationBarAllowed);
		// A run left by Restart is not counted as played, unlike a run ended from the revive
		// prompt.
		Assert.Equal(0, DataManager.instance.GetPlayCount());
		// The new run is already under way: its first frame moved the runner a few units.
		Assert.InRange(DataManager.instance.GetDistance(), 1, 3);
		// The skill's reverts were stopped: nothing of it counts on in the new run.
		Host.Run(15f, F);
		Assert.Equal(100, ProjectileManager.instance.skill1BulletTimeFrame);
		Assert.Equal(121, DataManager.skillBarReload);

		// Set by hand so that MainMenuRestartSpecial has a skill three tap to clear.
		ProjectileManager.instance.tapExpert = 1;
		Tap(ClickType.Pause);
		// This way back to the menu stops the skill bar from counting and allows the start button
		// again.
		Tap(ClickType.MainMenuRestartSpecial);
		Assert.True(MusicPlays());
		Assert.Equal(0, ProjectileManager.instance.tapExpert);
		Assert.Equal(0, SpriteMgr.instance.skillAccumulationBarAllowed);
		Assert.Equal(1, SpriteMgr.instance.startButtonLoginAllowed);
		Assert.True(GUIManager.instance.mainMenuPanel.activeSelf);
		Assert.Equal(0, DataManager.instance.GetPlayCount());

		// A skill in use when its run ends at the revive prompt ends with the run.
		Tap(ClickType.StartGame);
		// 37.375 seconds are 299 frames. With the StartGame tap's frame, the skill bar reaches its
		// 300 and the button shows.
		Host.Run(37.375f, F);
		Tap(ClickType.StartSkillButton);
		// Ten frames into skill one the runner crashes, so the run ends while the skill is active.
		Host.Run(1.25f, F);
		Crash();
		Tap(ClickType.EndGameFromRevive);
		Assert.False(SpriteMgr.instance.skillAccumulationBar.activeSelf || SpriteMgr.instance.startSkillButtonCollider.activeSelf);
		Tap(ClickType.MainMenuRestart);
		// After fifteen seconds on the main menu, no skill bar or button may have come back before
		// a new run starts.
		Host.Run(15f, F);
		Assert.False(SpriteMgr.instance.skillAccumulationBar.activeSelf || SpriteMgr.instance.startSkillButtonCollider.activeSelf);
		Assert.Equal(0, SpriteMgr.instance.skillAccumulationBarAllowed);
		Tap(ClickType.StartGame);
		// The new run's first frame starts the skill bar from 1 again.
		Assert.Equal(1, DataManager.skillBarReload);
		// This is the same 300 frames as before; skill one now runs undisturbed by the one that
		// was cut short.
		Host.Run(37.375f, F);
		Assert.True(SpriteMgr.instance.startSkillButtonCollider.activeSelf);
		Tap(ClickType.StartSkillButton);
		// Its full hundred frames.
		Host.Run(12f, F);
		Assert.Equal(3, ProjectileManager.instance.skill1BulletTimeFrame);
		Assert.Equal(1, ProjectileManager.instance.tapNormal);
	}

	[Fact]
	public void SkillBarShowsTheButtonWhoseTapRunsSkillOneForItsFrames()
	{
		Launch();
		ProjectileManager skills = ProjectileManager.instance;
		SpriteMgr sprites = SpriteMgr.instance;
		GameObject button = sprites.startSkillButtonCollider;
		// The first HoverSkillOne in the scene, found even while inactive, holds the machine gun
		// that skill one plays.
		HoverSkillOne guns = Scene.root.GetComponentsInChildren<HoverSkillOne>(true)[0];
		Tap(ClickType.StartGame);
		// A tap before the button shows starts nothing.
		Tap(ClickType.StartSkillButton);
		Assert.Equal(0, skills.tapNormal);
		// The StartGame and early skill taps add 2 frames and the run adds 297, giving 299, one
		// short of the 300 that shows the button.
		Host.Run(37.125f, F);
		Assert.False(button.activeSelf);
		Host.Frame(F);
		Assert.Equal(300, DataManager.skillBarReload);
		Assert.True(button.activeSelf);
		Assert.True(sprites.startSkill1TextureProgress.activeSelf);
		// Once the button shows, the bar stops counting and stays at 300 throughout the skill.
		Assert.Equal(0, sprites.skillAccumulationBarAllowed);

		// The tap records skill one as the skill in use, starts its animation, collider and gun,
		// and blocks another tap.
		Tap(ClickType.StartSkillButton);
		Assert.False(button.activeSelf);
		Assert.Equal(1, PlayerController.instance.skillBarButton);
		Assert.Equal(0, PlayerPrefs.GetInt("skillReloadBarAllowed"));
		Assert.Equal(1, PlayerAnimation.instance.skillNormal);
		Assert.True(skills.skillOneSmasherCollider.activeSelf);
		Assert.Equal(0, skills.canTapSkillOne);
		Assert.True(guns.machineGunOne.isPlaying);
		// A hundred frames.
		Host.Run(12f, F);
		// The tap's frame and 96 more make 97 of the skill's 100 frames, so 3 are left.
		Assert.Equal(3, skills.skill1BulletTimeFrame);
		Assert.Equal(1, skills.tapNormal);
		Assert.Equal(300, DataManager.skillBarReload);

		// Four more frames use up the last three and the skill ends: everything it started is
		// undone and its counter goes back to 100.
		Host.Run(0.5f, F);
		Assert.Equal(0, skills.tapNormal);
		Assert.Equal(0, PlayerAnimation.instance.skillNormal);
		Assert.False(skills.skillOneSmasherCollider.activeSelf);
		Assert.False(guns.machineGunOne.isPlaying);
		Assert.Equal(100, skills.skill1BulletTimeFrame);
		Assert.Equal(1, skills.canTapSkillOne);
		Assert.False(sprites.startSkill1TextureProgress.activeSelf);
		Assert.Equal(0, PlayerController.instance.skillBarButton);
		Assert.Equal(1, sprites.skillAccumulationBarAllowed);
		// The bar fills again.
		Assert.Equal(0, DataManager.skillBarReload);
		// The first frame after the skill counts the bar up from 0 again.
		Host.Frame(F);
		Assert.Equal(1, DataManager.skillBarReload);
	}

	[Fact]
	public void LaterStagesGiveSkillTwoAndThree()
	{
		Launch();
		ProjectileManager skills = ProjectileManager.instance;
		SpriteMgr sprites = SpriteMgr.instance;
		Tap(ClickType.StartGame);
		// The StartGame tap's frame and 599 more make 600, where the bar offers skill two instead
		// of skill one.
		Host.Run(74.875f, F);
		Assert.Equal(600, DataManager.skillBarReload);
		Assert.True(sprites.startSkill2TextureProgress.activeSelf);
		Assert.False(sprites.startSkill1TextureProgress.activeSelf);

		// Skill two turns on the coin magnet and its own smasher.
		Tap(ClickType.StartSkillButton);
		Assert.Equal(2, PlayerController.instance.skillBarButton);
		Assert.Equal(1, PlayerAnimation.instance.skillAdvance);
		Assert.True(PlayerController.instance.coinMagnetTrigger.activeSelf);
		Assert.True(skills.skillTwoSmasherCollider.activeSelf);
		// After these 90 frames skill two is over and its frame counter is back at 90.
		Host.Run(11.25f, F);
		Assert.Equal(0, PlayerAnimation.instance.skillAdvance);
		Assert.False(PlayerController.instance.coinMagnetTrigger.activeSelf);
		Assert.False(skills.skillTwoSmasherCollider.activeSelf);
		Assert.Equal(90, skills.skill2BulletTimeFrame);

		// A further 904 frames bring the bar to the stage that offers skill three.
		Host.Run(113f, F);
		Assert.True(sprites.startSkill3TextureProgress.activeSelf);
		// Kept to show that the skill three smasher moves forward along z and later returns to
		// exactly this spot.
		Vector3 start = skills.skillThreeSmasherCollider.transform.localPosition;
		Tap(ClickType.StartSkillButton);
		Assert.Equal(3, PlayerController.instance.skillBarButton);
		Assert.Equal(1, skills.tapExpert);
		Assert.Equal(1, PlayerAnimation.instance.skillExpert);
		Assert.True(skills.skillThreeSmasherCollider.collider.enabled);
		// The smasher flies on ahead of the runner, then comes back.
		Host.Frame(F);
		Assert.True(skills.skillThreeSmasherCollider.transform.localPosition.z > start.z);
		// When skill three ends, its collider is off, the smasher is back where it started, and
		// its counter is 100 again.
		Host.Run(12.5f, F);
		Assert.Equal(0, skills.tapExpert);
		Assert.False(skills.skillThreeSmasherCollider.collider.enabled);
		Assert.Equal(start.z, skills.skillThreeSmasherCollider.transform.localPosition.z);
		Assert.Equal(100, skills.skill3BulletTimeFrame);
	}

	[Fact]
	public void LaunchShowsTheMainMenuWithWhatTheSceneHoldsHidden()
	{
		Launch();
		GUIManager gui = GUIManager.instance;
		// Before any tap, only the main menu and its music are on. The pause panel, the mission
		// bypass shop menus and the high score animation stay hidden.
		Assert.True(gui.mainMenuPanel.activeSelf);
		Assert.True(MusicPlays());
		Assert.False(GameManager.instance.panelPause.activeSelf);
		Assert.True(Scroll.instance.missionBypassOverallMenu.activeSelf);
		Assert.False(Scroll.instance.customPurchaseMoreMissionBypase.activeSelf || Scroll.instance.customShopMenuforMissionBypass.activeSelf);
		Assert.False(HighscoreAnim.instance.renderer.enabled);
		// Seven store previews exist, and none shows until the store opens.
		Assert.Equal(7, gui.storeItemPreviews.Length);
		Assert.All(gui.storeItemPreviews, p => Assert.False(p.activeSelf));
		Assert.Equal("Player", PlayerController.instance.collider.tag);
	}

	[Fact]
	public void RevivePromptPaysOrOffersPizzaPacksAndEndGameSavesTheRun()
	{
		Launch();
		GameManager game = GameManager.instance;
		Tap(ClickType.StartGame);
		// After one second of running, a crash brings up the revive prompt, where the pause
		// button's collider is off.
		Host.Run(1f, F);
		Crash();
		Assert.False(game.pauseCollider.collider.enabled);

		// With no SecondaryCoins stored, Revive opens the purchase-more menu instead of reviving.
		Tap(ClickType.Revive);
		Assert.True(game.customPurchaseMoreRevive.activeSelf);
		// Yes leads to the pizza pack shop and back returns to the revive menu; each step hides
		// the other menus.
		Tap(ClickType.yesReviveFromCustomShopPizzaPackMenu);
		Assert.True(game.customShopMenuforRevive.activeSelf);
		Assert.False(game.reviveOverallMenu.activeSelf || game.customPurchaseMoreRevive.activeSelf);
		Tap(ClickType.backToReviveFromCustomShopPizzaPackMenu);
		Assert.True(game.reviveOverallMenu.activeSelf);
		Assert.False(game.customShopMenuforRevive.activeSelf || game.customPurchaseMoreRevive.activeSelf);

		// One SecondaryCoin is enough for Revive to go through: the prompt closes and the pause
		// button's collider is on again.
		PlayerPrefs.SetInt("SecondaryCoins", 1);
		Tap(ClickType.Revive);
		Assert.False(SpriteMgr.instance.revivePanel.activeSelf);
		Assert.True(game.pauseCollider.collider.enabled);
		int revivedAt = DataManager.instance.GetDistance();
		// The eight frames after the revive add exactly 20 units.
		Host.Run(1f, F);
		Assert.Equal(revivedAt + 20, DataManager.instance.GetDistance());

		Crash();
		// Ending from the revive prompt counts one play and saves the farthest distance, which
		// equals the distance reached before the second crash.
		Tap(ClickType.EndGameFromRevive);
		Assert.True(GUIManager.instance.endGamePanel.activeSelf);
		Assert.Equal(1, DataManager.instance.GetPlayCount());
		Assert.Equal(revivedAt + 20, DataManager.instance.getFarthestDistance());
		// Goal 3, a revive bought in the run, was met at the game-over check or before.
		Assert.Equal(1, PlayerPrefs.GetInt("completed3Saved"));

		// From the end of the run, the mission bypass and upgrade store offers each open their
		// pizza pack shop and come back the same way.
		Tap(ClickType.ByPassMissionOne);
		Tap(ClickType.yesMissionByPassFromCustomShopPizzaPackMenu);
		Assert.True(Scroll.instance.customShopMenuforMissionBypass.activeSelf);
		Assert.False(Scroll.instance.missionBypassOverallMenu.activeSelf);
		Tap(ClickType.backToMissionByPassFromCustomShopPizzaPackMenu);
		Assert.True(Scroll.instance.missionBypassOverallMenu.activeSelf);
		Assert.False(Scroll.instance.customShopMenuforMissionBypass.activeSelf);

		Tap(ClickType.yesUpgradeStoreFromCustomShopPizzaPackMenu);
		Assert.True(game.customShopMenuforUpgradeStore.activeSelf);
		Assert.False(game.upgradeStoreOverallMenu.activeSelf);
		Tap(ClickType.backToUpgradeStoreFromCustomShopPizzaPackMenu);
		Assert.True(game.upgradeStoreOverallMenu.activeSelf);
		Assert.False(game.customShopMenuforUpgradeStore.activeSelf);
	}

	[Fact]
	public void MenuButtonsShowTheirScreens()
	{
		Launch();
		GUIManager gui = GUIManager.instance;
		SpriteMgr sprites = SpriteMgr.instance;
		// Stats opens its panel and, like starting a run, clears the start button flag.
		Tap(ClickType.Stats);
		Assert.True(gui.statsPanel.activeSelf);
		Assert.Equal(0, sprites.startButtonLoginAllowed);
		// Missions sets the static scroll flag, and bypassing mission one stores showBuy and opens
		// the bypass panel. Leaving clears the flag and the panel and allows the start button
		// again.
		Tap(ClickType.Missions);
		Assert.True(gui.missionsPanel.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("showBuy"));
		Assert.Equal(1, GUIClickEventReceiver.missionBypassMenuScroll);
		Tap(ClickType.ByPassMissionOne);
		Assert.Equal(1, PlayerPrefs.GetInt("showBuy"));
		Assert.True(sprites.MissionBypassPanel.activeSelf);
		Tap(ClickType.ByPassMissionMenu);
		Assert.False(sprites.MissionBypassPanel.activeSelf);
		Assert.True(gui.mainMenuPanel.activeSelf);
		Assert.Equal(0, GUIClickEventReceiver.missionBypassMenuScroll);
		Assert.Equal(1, sprites.startButtonLoginAllowed);

		Tap(ClickType.StartGame);
		Host.Run(1f, F);
		Crash();
		Tap(ClickType.EndGameFromRevive);
		// EndGame after the revive prompt's end leaves the end game panel up; MainMenu then puts
		// the runner back at z 0.
		Tap(ClickType.EndGame);
		Assert.True(gui.endGamePanel.activeSelf);
		Tap(ClickType.MainMenu);
		Assert.True(gui.mainMenuPanel.activeSelf);
		Assert.Equal(0f, PlayerController.instance.transform.position.z);

		Tap(ClickType.StartGame);
		Host.Run(1f, F);
		Crash();
		Tap(ClickType.EndGameFromRevive);
		// MainMenuRestart also restores the runner's look: the low poly model shows, the burn
		// particle is off and the burn model wears the normal texture.
		Tap(ClickType.MainMenuRestart);
		Assert.True(gui.mainMenuPanel.activeSelf);
		Assert.True(MusicPlays());
		Assert.True(PlayerController.instance.LowPoly.renderer.enabled);
		Assert.False(PlayerController.instance.burnDeathParticle.activeSelf);
		Assert.Same(PlayerController.instance.normalTexture, PlayerController.instance.burnDeathTexture.renderer.material.mainTexture);
		// Both ended runs count, so there are two plays.
		Assert.Equal(2, DataManager.instance.GetPlayCount());

		// tutorialEnabled is read with a default of 1, and each toggle flips the stored value,
		// first to 0 and then back to 1.
		Tap(ClickType.ToggleTutorial);
		Assert.Equal(0, PlayerPrefs.GetInt("tutorialEnabled", 1));
		Tap(ClickType.ToggleTutorial);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialEnabled", 1));
	}

	[Fact]
	public void StoreStepsThroughItemsAndSellsThem()
	{
		// 6000 coins are stored before launch so the store can sell a 5000 character and a 1000
		// upgrade.
		PlayerPrefs.SetInt("Coins", 6000);
		Launch();
		GUIManager gui = GUIManager.instance;
		SpriteMgr sprites = SpriteMgr.instance;
		// The store opens on the character already owned: its price reads Purchased and the buy
		// button's collider is off.
		Tap(ClickType.Store);
		Assert.True(gui.storePanel.activeSelf);
		Assert.True(GameManager.instance.storeObjects[0].activeSelf);
		Assert.True(sprites.StorePanelBottom.activeSelf);
		Assert.Same(sprites.storeMenuTitleLogoCharacter, sprites.storeMenuTitleLogo.sprite);
		Assert.True(sprites.characterPage1.renderer.enabled);
		Assert.True(sprites.RunnerVisibility.activeSelf);
		Assert.True(sprites.characterItems_Group.activeSelf);
		Assert.Equal("Purchased", sprites.coinPriceLabel.text);
		Assert.Same(sprites.purchaseSELECTED.sprite, sprites.characterBuyButton.sprite);
		Assert.False(sprites.buyButton.collider.enabled);

		// Previous from the first character gives Hippy Destroyer at 10000. Two Next steps reach
		// Wonder Escaper at 5000, which 6000 coins can buy.
		Tap(ClickType.StorePrevious);
		Assert.Equal("Hippy Destroyer", sprites.storeItemTitle.text);
		Assert.Same(sprites.purchase10000.sprite, sprites.characterBuyButton.sprite);
		Tap(ClickType.StoreNext);
		Tap(ClickType.StoreNext);
		Assert.Equal("Wonder Escaper", sprites.storeItemTitle.text);
		Assert.True(sprites.EscaperrVisibility.activeSelf);
		Assert.Same(sprites.purchase5000.sprite, sprites.characterBuyButton.sprite);
		Assert.True(sprites.buyButton.collider.enabled);
		Assert.True(gui.storeItemPreviews[1].activeSelf);
		Assert.False(gui.storeItemPreviews[0].activeSelf);
		// 6000 - 5000 leaves 1000 coins, and the item now reads Purchased.
		Tap(ClickType.StorePurchase);
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("Purchased", sprites.coinPriceLabel.text);

		// The toggle switches to power-ups, whose menu bar label then offers Characters; the first
		// upgrade, DoubleCoin, costs 1000.
		Tap(ClickType.StoreTogglePowerUps);
		Assert.Same(sprites.storeMenuTitleLogoPowerup, sprites.storeMenuTitleLogo.sprite);
		Assert.Equal("Characters", sprites.storeLabelForMenuBar.text);
		Assert.True(sprites.upgradeItems_Group.activeSelf);
		Assert.Equal("DoubleCoin", sprites.storeItemDescription.text);
		Assert.True(sprites.powerUpDoubleCoin.renderer.enabled);
		Assert.True(sprites.doubleCoinVisibility[0].activeSelf);
		Assert.Same(sprites.upgradePrice1000.sprite, sprites.upgradeBuyButton.sprite);
		// 1000 - 1000 leaves 0 coins, DoubleCoin moves to level 1, and its next price is 2500.
		Tap(ClickType.StorePurchase);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("2500", sprites.coinPriceLabel.text);
		Assert.Same(sprites.upgradePrice2500.sprite, sprites.upgradeBuyButton.sprite);

		// Without enough coins, the upgrade store turns to its "purchase more" menu.
		Tap(ClickType.StorePurchase);
		Assert.Equal(1, PlayerPrefs.GetInt("DoubleCoinLevel"));
		Assert.False(GameManager.instance.upgradeStoreOverallMenu.activeSelf);
		Assert.True(GameManager.instance.customPurchaseMoreUpgradeStore.activeSelf);

		// At a stored Hovery level of 5, the price shows FULL and the buy button's collider is
		// off.
		PlayerPrefs.SetInt("HoveryLevel", 5);
		Tap(ClickType.StorePrevious);
		Assert.Equal("Hovery", sprites.storeItemDescription.text);
		Assert.True(sprites.HoveryVisibility[5].activeSelf);
		Assert.Same(sprites.upgradePriceFULL.sprite, sprites.upgradeBuyButton.sprite);
		Assert.False(sprites.buyButton.collider.enabled);

		// Leaving for the main menu hides the store objects and previews. A second visit shows
		// preview 6, which EndGameFromStore hides again.
		Tap(ClickType.MainMenuFromStore);
		Assert.True(gui.mainMenuPanel.activeSelf);
		Assert.False(GameManager.instance.storeObjects[0].activeSelf);
		Assert.False(sprites.StorePanelBottom.activeSelf);
		Assert.False(gui.storeItemPreviews[6].activeSelf);

		Tap(ClickType.Store);
		Assert.True(gui.storeItemPreviews[6].activeSelf);
		Tap(ClickType.EndGameFromStore);
		Assert.True(gui.endGamePanel.activeSelf);
		Assert.False(gui.storeItemPreviews[6].activeSelf);
	}

	[Fact]
	public void SettingsSwitchSoundAndMusicAndKeepThem()
	{
		Launch();
		AudioManager audio = AudioManager.instance;
		SpriteMgr sprites = SpriteMgr.instance;
		// Settings opens with both sound effects and music shown as on.
		Tap(ClickType.Settings);
		Assert.True(sprites.settingMenu.activeSelf);
		Assert.True(sprites.textSoundFXOn.activeSelf && sprites.textMusicOn.activeSelf);

		// An effect is playing when sound is switched off, so its source's volume must drop too.
		AudioManager.instance.PlaySoundEffect(SoundEffects.collectedGiftSounddEffect);
		Tap(ClickType.SoundFXOnOff);
		Tap(ClickType.MusicOnOff);
		// The switch silences the effects that play too.
		foreach (AudioSource source in audio.GetComponents<AudioSource>())
		{
			if (source.clip == audio.soundEffects[(int)SoundEffects.collectedGiftSounddEffect]) Assert.Equal(0f, source.volume);
		}
		// When switched off, the effect and music volumes are 0 and both prefs hold 1, with the
		// off texts and ban marks shown.
		Assert.Equal(0f, audio.soundEffectsVolume);
		Assert.Equal(0, audio.forPassVolume);
		Assert.Equal(0f, audio.backgroundMusicVolume);
		Assert.Equal(1, PlayerPrefs.GetInt("soundFXEnabled"));
		Assert.Equal(1, PlayerPrefs.GetInt("musicEnabled"));
		Assert.True(sprites.textSoundFXOff.activeSelf && sprites.soundFXBan.activeSelf);
		Assert.True(sprites.textMusicOff.activeSelf && sprites.musicBan.activeSelf);

		// The next launch starts with both off.
		Scene.root.SetActive(false);
		UnityEngine.Object.Destroy(Scene.root);
		Launch();
		Assert.True(AudioManager.instance.soundFXSwitch && AudioManager.instance.musicSwitch);
		Assert.Equal(0f, AudioManager.instance.soundEffectsVolume);
		Assert.Equal(0, AudioManager.instance.forPassVolume);

		// Switching back on gives an effect volume of 0.8 and a music volume of 0.2, and
		// soundFXEnabled returns to 0.
		Tap(ClickType.SoundFXOnOff);
		Tap(ClickType.MusicOnOff);
		Assert.Equal(0.8f, AudioManager.instance.soundEffectsVolume);
		Assert.Equal(0.2f, AudioManager.instance.backgroundMusicVolume);
		Assert.Equal(0, PlayerPrefs.GetInt("soundFXEnabled"));
		Assert.True(SpriteMgr.instance.textMusicOn.activeSelf);

		// Escape on the main menu opens the exit prompt.
		Host.PressKey(KeyCode.Escape);
		Host.Frame(F);
		Host.Frame(F);
		Assert.True(SpriteMgr.instance.fullExitGame.activeSelf);
		// QuitNo closes the prompt without asking to quit; only QuitYes sets
		// Application.quitRequested.
		Tap(ClickType.QuitNo);
		Assert.False(SpriteMgr.instance.fullExitGame.activeSelf);
		Assert.False(Application.quitRequested);
		Tap(ClickType.QuitYes);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ShopBarsSwitchAndPizzaPacksAreAskedForButNeverPaid()
	{
		Launch();
		// Shop opens on bar 1, and the bar taps switch which panel is shown.
		Tap(ClickType.Shop);
		Assert.True(SpriteMgr.instance.shopGiftMenu.activeSelf);
		Assert.True(ShopMgr.instance.shopMenuBar1Panel.activeSelf);
		Tap(ClickType.shopMenuBar2);
		Assert.True(ShopMgr.instance.shopMenuBar2Panel.activeSelf);
		Assert.False(ShopMgr.instance.shopMenuBar1Panel.activeSelf);
		Tap(ClickType.shopMenuBar1);
		Assert.True(ShopMgr.instance.shopMenuBar1Panel.activeSelf);

		// Purchases already asked are counted first, so only the four new requests are compared,
		// in tap order.
		int asked = GoogleIAB.Instance().purchasesAsked.Count;
		Tap(ClickType.buy8000);
		Tap(ClickType.buy30000);
		Tap(ClickType.buy80000);
		Tap(ClickType.buy350000);
		Assert.Equal(new[] { "pizzas_8000", "pizzas_30000", "pizzas_80000", "pizzas_350000" }, GoogleIAB.Instance().purchasesAsked.GetRange(asked, 4));
		// No purchase completes, so the coins stay at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void GiftsCreditTheirCoinsAndTheMarkerHidesOnceAllAreCollected()
	{
		// A high score of 321 is stored before launch so the posts can quote it.
		PlayerPrefs.SetInt("highScore", 321);
		Launch();
		FacebookSNS facebook = FacebookSNS.Instance();
		int logins = facebook.loginsAsked;
		// Each gift is a pair of taps: initiate does the social action and marks its first part
		// done, and collect pays the coins.
		Tap(ClickType.GiftInitiateColliderFBLogin);
		Assert.Equal(logins + 1, facebook.loginsAsked);
		Tap(ClickType.GiftCollectColliderFBLogin);
		Assert.Equal(800, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("DoneFBLoggedInCollection"));

		Tap(ClickType.GiftInitiateColliderPostHighscore);
		Assert.StartsWith("My highscore is 321", facebook.posts[facebook.posts.Count - 1]);
		Assert.Equal(1, PlayerPrefs.GetInt("DoneHighscorePart1"));
		Tap(ClickType.GiftCollectColliderPostHighscore);
		Tap(ClickType.GiftInitiateColliderLikeUs);
		Assert.Single(Application.openedURLs);
		Assert.Equal(1, PlayerPrefs.GetInt("DoneLikeUsPart1"));
		Tap(ClickType.GiftCollectColliderLikeUs);
		Tap(ClickType.GiftInitiateColliderInvite);
		Assert.Equal("This is really an awesome game!", facebook.posts[facebook.posts.Count - 1]);
		Assert.Equal(1, PlayerPrefs.GetInt("InviteFriendscorePart1"));
		// The free gift marker stays until the ten missions gift is collected, making 800 + 500 +
		// 500 + 500 + 1000 = 3300 coins in all.
		Assert.True(SpriteMgr.instance.freeGift.activeSelf);
		Tap(ClickType.GiftCollectColliderInvite);
		Assert.True(SpriteMgr.instance.freeGift.activeSelf);
		Tap(ClickType.GiftCollectCollider10missions);
		Assert.Equal(800 + 500 + 500 + 500 + 1000, PlayerPrefs.GetInt("Coins"));
		Assert.False(SpriteMgr.instance.freeGift.activeSelf);

		// The share buttons in the stats and game over menus both post the stored high score.
		Tap(ClickType.sharetoFBScreenshotFromStatsMenu);
		Assert.StartsWith("My highscore: 321", facebook.posts[facebook.posts.Count - 1]);
		Tap(ClickType.sharetoFBBPostScoreFromGameOverMenu);
		Assert.Equal("My highscore is 321!", facebook.posts[facebook.posts.Count - 1]);
		// With a high score of 0, the highscore gift posts a challenge instead.
		PlayerPrefs.SetInt("highScore", 0);
		Tap(ClickType.GiftInitiateColliderPostHighscore);
		Assert.StartsWith("Challenge and try to beat my highscore", facebook.posts[facebook.posts.Count - 1]);
	}

	[Fact]
	public void FreeCandyVideoFallsBackToAdColonyAndWaitsADay()
	{
		Launch();
		GameObject offer = SpriteMgr.instance.menuVideoCandyGift;
		Assert.True(offer.renderer.enabled);
		// Unity Ads and Vungle counters are taken to show that neither is used; the tap asks
		// AdColony for a video zone instead.
		int shown = Advertisement.shown.Count;
		int vungle = Vungle.adsPlayed;
		Tap(ClickType.FreeCandyMenuVideo);
		Assert.Equal(shown, Advertisement.shown.Count);
		Assert.Equal(vungle, Vungle.adsPlayed);
		Assert.Equal("YOUR_ADCOLONY_ZONE_ID", AdcolonyMgr.instance.videoZonesAsked[0]);
		// The candies come when the video is watched to its end, not on the tap.
		Assert.Equal(0, PlayerPrefs.GetInt("SecondaryCoins"));
		// A video not watched to its end gives nothing. A finished one gives 3 SecondaryCoins and
		// asks for one local notification.
		AdColony.OnV4VCResult(false, "candy", 3);
		Assert.Equal(0, PlayerPrefs.GetInt("SecondaryCoins"));
		AdColony.OnV4VCResult(true, "candy", 3);
		Assert.Equal(3, PlayerPrefs.GetInt("SecondaryCoins"));
		Assert.Equal(1, NotificationsExample.instance.localNotificationsAsked);
		// The next frame hides the offer and turns off its collider.
		Host.Frame(F);
		Assert.False(offer.renderer.enabled || offer.collider.enabled);
		// Used today: a second tap doesn't reach the offer.
		Tap(ClickType.FreeCandyMenuVideo);
		Assert.Equal(3, PlayerPrefs.GetInt("SecondaryCoins"));

		// Storing the timer as a binary DateTime from a day and a minute ago brings the offer back
		// within two frames.
		PlayerPrefs.SetString("videoMenuTimer", DateTime.Now.AddDays(-1).AddMinutes(-1).ToBinary().ToString());
		Host.Frame(F);
		Host.Frame(F);
		Assert.True(offer.renderer.enabled && offer.collider.enabled);
	}
}
