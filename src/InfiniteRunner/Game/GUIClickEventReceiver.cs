/*
 * Routes every button tap in the game's menus, runs and stores to the action picked by the
 * inspector-set clickType. Each action drives shared singletons directly: GameManager, GUIManager
 * and SpriteMgr for screens and panels, PlayerController, PowerUpManager and ProjectileManager for
 * run state, AudioManager for sound, and SocialMgr for banner and interstitial ads. The restart
 * and menu actions hide the player's gear and power-up bars, stop named skill coroutines, and
 * reset skill, bazooka and tap counters so that the next run starts clean. Gift and shop actions
 * read and write PlayerPrefs keys such as "Coins" and "SecondaryCoins", start in-app purchases, or
 * call social and video-ad providers whose callbacks add the reward later. Start must run before
 * OnClick, because several cases use the DataManager cached there.
 */
using InfiniteRunner.Player;
using UnityEngine;
using UnityEngine.Advertisements;
using InfiniteRunner.Game;
using Toolbox;

namespace InfiniteRunner.Game {
    /// <summary>
    /// One instance sits on each clickable object, and its clickType decides what OnClick does, so
    /// the same component serves every menu button.
    /// </summary>
    public class GUIClickEventReceiver : MonoBehaviour 
    {
    /// <summary>
    /// Set per object in the inspector; it is the only input that picks the switch case in OnClick.
    /// </summary>
    public ClickType clickType;

    /// <summary>
    /// Filled with the total coin count when the Missions button is pressed.
    /// </summary>
    private int totalCoinsAvailable;
    /// <summary>
    /// Cached in Start; the Restart, MainMenuRestart, MainMenuRestartSpecial and high-score sharing
    /// cases use this field rather than DataManager.instance, so they need Start to have run first.
    /// </summary>
    private DataManager dataManager;
    /// <summary>
    /// Cached from MissionManager.instance in Start.
    /// </summary>
    private MissionManager missionManager;
    private MissionType[] activeMissions;
    /// <summary>
    /// Static, so every receiver shares it: the Missions and ByPassMissionOne taps set it to 1, and
    /// EndGame, MainMenu and ByPassMissionMenu set it back to 0.
    /// </summary>
    public static int missionBypassMenuScroll;
    /// <summary>
    /// Scratch value for the gift cases: it holds the "Coins" balance read just before a reward is
    /// added and written back.
    /// </summary>
    private int currentAvailableCashForGift;
    /// <summary>
    /// Scratch value for FreeCandyVideoEnded: it holds the "SecondaryCoins" balance read before the
    /// three-candy reward is added.
    /// </summary>
    private int currentAvailableCandy;

    /// <summary>
    /// Unity calls this before the first frame, so the two managers are cached before any tap can
    /// reach OnClick.
    /// </summary>
    public void Start()
    {
        this.dataManager = DataManager.instance;
        this.missionManager = MissionManager.instance;
    }

    /// <summary>
    /// Called for each tap on this object. It first re-enables the pause collider, then runs the
    /// single case for clickType, and finally plays the tap sound unless the case cleared
    /// clickSound.
    /// </summary>
    public void OnClick()
    {



        // The collider is turned back on for every tap. The two revive custom-shop cases turn it
        // off again after this, so their setting is the one that holds.
        if(GameManager.instance.pauseCollider != null)
        {
            GameManager.instance.pauseCollider.collider.enabled = true;
        }

        // Starts true so that every case gets the tap sound by default. Only Pause sets it to
        // false.
        bool clickSound = true;

        switch(clickType)
        {
            case ClickType.StartGame:
                // Starts a run and then marks the game as started in SpriteMgr. MainMenuRestart
                // and MainMenuRestartSpecial set that mark back to false.
                GameManager.instance.StartGame(false);
            SpriteMgr.instance.startGameStatus(true);
                break;
            case ClickType.Store:
                // Opens the store screen. The steps below hide every piece of gear and every
                // power-up bar so that none of them shows over the store preview.
                GameManager.instance.ShowStore(true);
                GUIManager.instance.ShowGUI(GUIState.Store);

                // Each piece of gear is checked for null before it is hidden, so a player set up
                // without that piece skips it without error.
                if(PlayerController.instance.hover !=null)
                {
                    PlayerController.instance.hover.SetActive(false);
                }
                if(PlayerController.instance.saucer !=null)
                {
                    PlayerController.instance.saucer.SetActive(false);
                }
                if(PlayerController.instance.bazooka !=null)
                {
                    PlayerController.instance.bazooka.SetActive(false);
                }
                if(PlayerController.instance.bazookaSuit1 !=null)
                {
                    PlayerController.instance.bazookaSuit1.SetActive(false);
                }
                if(PlayerController.instance.bazookaSuit2 !=null)
                {
                    PlayerController.instance.bazookaSuit2.SetActive(false);
                }
                if(PlayerController.instance.bazookaSuit3 !=null)
                {
                    PlayerController.instance.bazookaSuit3.SetActive(false);
                }
                if(PlayerController.instance.slideParticles !=null)
                {
                    PlayerController.instance.slideParticles.SetActive(false);
                }
                if(PlayerController.instance.ToonerWeapon !=null)
                {
                    PlayerController.instance.ToonerWeapon.SetActive(false);
                }
                if(PlayerController.instance.hoveryVehicle !=null)
                {
                    PlayerController.instance.hoveryVehicle.SetActive(false);
                }
                // These four bars are hidden without a null check here, so PowerUpManager must
                // have all four assigned before the store can open.
                PowerUpManager.instance.coinMagnetCircleBar.SetActive(false);
                PowerUpManager.instance.doubleCoinCircleBar.SetActive(false);
                PowerUpManager.instance.speedBoostCircleBar.SetActive(false);
                PowerUpManager.instance.hoveryCircleBar.SetActive(false);

                if(PlayerController.instance.burnDeathParticle !=null)
                {
                    PlayerController.instance.burnDeathParticle.SetActive(false);
                }
                   
                if(PlayerController.instance.magnetHolder !=null)
                {
                    PlayerController.instance.magnetHolder.SetActive(false);
                }
    
                // Static counter on GUIManager. It is cleared together with the bars it goes with,
                // so no power-up is counted as running while the store is open.
                GUIManager.powerUpinProgress = 0;

            // The two store panel permissions are set before panelStatus(true) is called.
            // MainMenuFromStore sets the same two flags back to 0 before calling
            // panelStatus(false).
            SpriteMgr.instance.StorePanelRightAllowed = 1;
                SpriteMgr.instance.StorePanelBottomAllowed = 1;
            SpriteMgr.instance.panelStatus (true);

                // Menu screens such as Store, Stats, Settings and Shop show the banner.
                // Run-related actions such as Restart and Resume hide it.
                SocialMgr.instance.showBannerAds(true);
                break;
            case ClickType.Stats:

            // Shows the stats screen, opens the panel and shows the banner, in the same order the
            // Store case uses.
            GUIManager.instance.ShowGUI(GUIState.Stats);
            SpriteMgr.instance.panelStatus (true);
            SocialMgr.instance.showBannerAds(true);

                break;
            case ClickType.EndGame:
                    // Clears the shared mission-scroll flag before switching to the end-game
                    // screen.
                    missionBypassMenuScroll = 0;
                GUIManager.instance.ShowGUI(GUIState.EndGame);
                break;
            case ClickType.Restart:

            // Restart first silences everything: general audio, ProjectileManager's looping sounds
            // and the high-score animation loop, so no sound from the old run carries over.
            AudioManager.instance.stopAllAudio();
            ProjectileManager.instance.audioStoppingLoop();
            HighscoreAnim.instance.stopHighScoreAnimeSoundloop();
    
                if(GameManager.instance.panelPause !=null)
                {
                    GameManager.instance.panelPause.SetActive(false);
                }
                // Pause leaves the time scale at 0, so a restart started from the pause panel sets
                // it back to 1 before the new run begins.
                Time.timeScale = 1;

                PlayerController.instance.skillBarButton = 0;
                // The skill bar button state is cleared before GameManager restarts the run.
                // Everything after this line resets objects and counters that the restart call
                // leaves in place.
                GameManager.instance.RestartGameSpecial(true);
    
                // Same gear hiding as the Store case, done after the restart call, so any gear
                // still active from the previous run is switched off.
                if(PlayerController.instance.hover !=null)
                {
                    PlayerController.instance.hover.SetActive(false);
                }
                if(PlayerController.instance.saucer !=null)
                {
                    PlayerController.instance.saucer.SetActive(false);
                }
                if(PlayerController.instance.bazooka !=null)
                {
                    PlayerController.instance.bazooka.SetActive(false);
                }
                if(PlayerController.instance.bazookaSuit1 !=null)
                {
                    PlayerController.instance.bazookaSuit1.SetActive(false);
                }
                if(PlayerController.instance.bazookaSuit2 !=null)
                {
                    PlayerController.instance.bazookaSuit2.SetActive(false);
                }
                if(PlayerController.instance.bazookaSuit3 !=null)
                {
                    PlayerController.instance.bazookaSuit3.SetActive(false);
                }
                if(PlayerController.instance.slideParticles !=null)
                {
                    PlayerController.instance.slideParticles.SetActive(false);
                }
                if(PlayerController.instance.ToonerWeapon !=null)
                {
                    PlayerController.instance.ToonerWeapon.SetActive(false);
                }
                // Hidden without a null check, as in the Store case.
                PowerUpManager.instance.coinMagnetCircleBar.SetActive(false);
                PowerUpManager.instance.doubleCoinCircleBar.SetActive(false);
                PowerUpManager.instance.speedBoostCircleBar.SetActive(false);
                PowerUpManager.instance.hoveryCircleBar.SetActive(false);
    
                    if(PlayerController.instance.burnDeathParticle !=null)
                    {
                        PlayerController.instance.burnDeathParticle.SetActive(false);
                    }
    
                GUIManager.powerUpinProgress = 0;
                    // DeactivatePowerUp ends any running power-up. The static hovery and
                    // speed-boost flags below are then cleared by hand as well.
                    PowerUpManager.instance.DeactivatePowerUp();
    
                    if(PlayerController.instance.powerUpParticlesFive !=null)
                    {
                        PlayerController.instance.powerUpParticlesFive.SetActive(false);
                    }
                    // These flags are static on PowerUpManager, so they keep their values across
                    // runs unless they are reset here.
                    PowerUpManager.hoveryActive = 0;
                    PowerUpManager.speedBoostActive =0;
                    if(PowerUpManager.instance.hoveryCircleBar !=null)
                    {
                        PowerUpManager.instance.hoveryCircleBar.SetActive (false);
                    }
                    if(PlayerController.instance.hoveryVehicle !=null)
                    {
                        PlayerController.instance.hoveryVehicle.SetActive (false);
                    }
                    // The extra-life colliders are disabled so that the new run does not start
                    // with an extra life still active.
                    if(PlayerController.instance.OnePlusLifeCollider !=null)
                    {
                        PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
                    }
                    if(PlayerController.instance.OnePlusLifeColliderSlider !=null)
                    {
                        PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
                    }
                // StopCoroutine with a string only stops coroutines that were started on
                // ProjectileManager by that same name. All six revert coroutines are stopped so
                // that none of them can fire into the new run.
                ProjectileManager.instance.StopCoroutine ("nextStageRevertSkillOne");
                ProjectileManager.instance.StopCoroutine ("nextStageRevertSkillTwo");
                ProjectileManager.instance.StopCoroutine ("nextStageRevertSkillThree");
                ProjectileManager.instance.StopCoroutine ("revertTapNormal");
                ProjectileManager.instance.StopCoroutine ("revertTapAdvance");
                ProjectileManager.instance.StopCoroutine ("revertTapExpert");
                    
                    if(PlayerController.instance.OnePlusLifeCollider !=null)
                    {
                        PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
                    }
                    if(PlayerController.instance.OnePlusLifeColliderSlider !=null)
                    {
                        PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
                    }
                // Skill one reset: the animation flag, the shared reload counter and the persisted
                // reload permission all go back to their start values.
                PlayerAnimation.instance.skillNormal = 0;
                DataManager.skillBarReload = 0;

               

                // Written to PlayerPrefs, so the value also holds after the app restarts. The same
                // key is set to 1 in every reset path.
                PlayerPrefs.SetInt ("skillReloadBarAllowed", 1);
                SpriteMgr.instance.startSkillNow(false);

                    ProjectileManager.instance.tapNormal = 0;
                // The smasher object for skill one is deactivated, so it cannot hit anything while
                // the skill is off.
                ProjectileManager.instance.skillOneSmasherCollider.SetActive(false);

                // A value of 1 lets the player tap skill one again, and the reload counter of 0
                // below means no reload is in progress.
                ProjectileManager.instance.canTapSkillOne = 1;
                ProjectileManager.instance.skill1BulletTimeFrame = 100;
                    
                ProjectileManager.instance.reloadingSkillOne = 0; 
                // Hidden without a null check here. MainMenuRestartSpecial checks the same object
                // for null first.
                SpriteMgr.instance.startSkill1TextureProgress.SetActive (false);
                    //Skill 2 (Advance) Reset

                    if(PlayerController.instance.OnePlusLifeCollider !=null)
                    {
                        // Skill two reset. The collider lines repeat the ones above, so the
                        // extra-life colliders stay off whichever skill was active.
                        PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
                    }
                    if(PlayerController.instance.OnePlusLifeColliderSlider !=null)
                    {
                        PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
                    }
                PlayerAnimation.instance.skillAdvance = 0;
                SpriteMgr.instance.startSkillNow(false);
                PlayerPrefs.SetInt ("skillReloadBarAllowed", 1);
                DataManager.skillBarReload = 0;
                
                // The magnet trigger is turned off as part of the skill two reset, so coins stop
                // being pulled in once the run ends.
                if(PlayerController.instance.coinMagnetTrigger !=null)
                {
                    PlayerController.instance.coinMagnetTrigger.SetActive(false);
                }
                ProjectileManager.instance.canTapSkillTwo = 1;

                ProjectileManager.instance.reloadingSkillTwo = 0;
                // This skill uses 90 frames, not the 100 used by skills one and three. Keep these
                // values matched with the ones in MainMenuRestartSpecial and EndGameFromRevive.
                ProjectileManager.instance.skill2BulletTimeFrame = 90;
                SpriteMgr.instance.startSkill2TextureProgress.SetActive (false);
                    //Skill 3 (Expert) Reset

                    if(PlayerController.instance.OnePlusLifeCollider !=null)
                    {
                        PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
                    }
                    if(PlayerController.instance.OnePlusLifeColliderSlider !=null)
                    {
                        PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
                    }
                // Skill three reset: the animation flag, the skill-now display and the reload
                // permission, the same as for the other two skills.
                PlayerAnimation.instance.skillExpert = 0;
                SpriteMgr.instance.startSkillNow(false);
                PlayerPrefs.SetInt ("skillReloadBarAllowed", 1);
                DataManager.skillBarReload = 0;

                // The skill three smasher keeps its object but loses its collider, and
                // skillThreeRevertPositionPass is called to move it back to its start.
                ProjectileManager.instance.skillThreeSmasherCollider.collider.enabled = false;
                ProjectileManager.instance.skillThreeSmasherCollider.transform.Translate(Vector3.forward * Time.deltaTime * 0);
                ProjectileManager.instance.skillThreeRevertPositionPass();

                ProjectileManager.instance.tapExpert = 0;
                ProjectileManager.instance.canTapSkillThree = 1;


                ProjectileManager.instance.reloadingSkillThree = 0;
                // This matches skill one's 100. The reset paths must agree, or a restart and a
                // menu restart would leave the skills in different states.
                ProjectileManager.instance.skill3BulletTimeFrame = 100;
                SpriteMgr.instance.startSkill3TextureProgress.SetActive (false);

                // All five bazooka shot counters go back to 0, so the new run starts with none
                // used.
                ProjectileManager.instance.bazookaShooten1 = 0;
                ProjectileManager.instance.bazookaShooten2 = 0;
                ProjectileManager.instance.bazookaShooten3 = 0;
                ProjectileManager.instance.bazookaShooten4 = 0;
                ProjectileManager.instance.bazookaShooten5 = 0;
                // The banner is hidden because a run is starting.
                SocialMgr.instance.showBannerAds(false);
                    if(PlayerController.instance.magnetHolder !=null)
                    {
                        PlayerController.instance.magnetHolder.SetActive(false);
                    }
                    ProjectileManager.instance.skillOneSmasherCollider.SetActive(false);
                // Cleared in each of the three restart paths, so the next run starts this counter
                // at 0.
                dataManager.reviveTotalLevel = 0;
                break;
            case ClickType.MainMenu:
                    // Clears the shared mission-scroll flag, returns to the menu and turns off the
                    // magnet and both skill smashers.
                    missionBypassMenuScroll = 0;

                // Called with false here. MainMenuRestart passes true.
                GameManager.instance.BackToMainMenu(false);

                    if(PlayerController.instance.magnetHolder !=null)
                    {
                        PlayerController.instance.magnetHolder.SetActive(false);
                    }
                    ProjectileManager.instance.skillOneSmasherCollider.SetActive(false);
                    ProjectileManager.instance.skillThreeSmasherCollider.collider.enabled = false;

                break;
            case ClickType.MainMenuRestart:

            // The music is started and then the stop calls follow. A maintainer changing this
            // order should check what stopAllAudio does to the music that was just started.
            AudioManager.instance.PlayBackgroundMusic(true,2); 
            AudioManager.instance.stopAllAudio();
            ProjectileManager.instance.audioStoppingLoop();
            HighscoreAnim.instance.stopHighScoreAnimeSoundloop();

                //Skill 1 (Normal) Reset

                    PowerUpManager.hoveryActive = 0;
                    // Static power-up flags are cleared first, then the tap permissions and tap
                    // counters for all three skills.
                    PowerUpManager.speedBoostActive =0;

                    ProjectileManager.instance.canTapSkillOne = 1;
                    ProjectileManager.instance.canTapSkillTwo = 1;
                    ProjectileManager.instance.canTapSkillThree = 1;
                    ProjectileManager.instance.tapNormal = 0;
                    ProjectileManager.instance.tapExpert = 0;

                PlayerAnimation.instance.skillNormal = 0;
                    //Skill 2 (Advance) Reset
                    PlayerAnimation.instance.skillAdvance = 0;

                    //Skill 3 (Expert) Reset
                PlayerAnimation.instance.skillExpert = 0;
                    // Same bazooka counter reset as Restart.
                    ProjectileManager.instance.bazookaShooten1 = 0;
                    ProjectileManager.instance.bazookaShooten2 = 0;
                    ProjectileManager.instance.bazookaShooten3 = 0;
                    ProjectileManager.instance.bazookaShooten4 = 0;
                    ProjectileManager.instance.bazookaShooten5 = 0;

            

            // Undoes the started mark that StartGame set.
            SpriteMgr.instance.startGameStatus(false);


            PlayerController.instance.skillBarButton = 0;

            // Called with true, unlike MainMenu's false. After it returns, the player model is
            // made visible again.
            GameManager.instance.BackToMainMenu(true);

    
                // Brings back the player root and mesh renderer, and swaps the burn-death texture
                // back to the normal one, so a player who died by burning looks normal in the
                // menu.
                PlayerController.instance.ROOT.SetActive(true);
                PlayerController.instance.LowPoly.renderer.enabled = true;
                PlayerController.instance.burnDeathParticle.SetActive(false);
                PlayerController.instance.burnDeathTexture.renderer.material.mainTexture = PlayerController.instance.normalTexture;

                // Leaving a run hides the banner and asks for an interstitial ad.
                SocialMgr.instance.showBannerAds(false);
                SocialMgr.instance.showInterAds();

                // From here the magnet, smashers and bars are used without null checks, so each
                // must exist when this button is pressed.
                PlayerController.instance.magnetHolder.SetActive(false);
                    ProjectileManager.instance.skillOneSmasherCollider.SetActive(false);
                ProjectileManager.instance.skillThreeSmasherCollider.collider.enabled = false;

                PowerUpManager.instance.coinMagnetCircleBar.SetActive(false);
                PowerUpManager.instance.doubleCoinCircleBar.SetActive(false);
                PowerUpManager.instance.speedBoostCircleBar.SetActive(false);
                PowerUpManager.instance.hoveryCircleBar.SetActive(false);

                // The skill accumulation bar is disabled when leaving a run. The restart paths that
                // go to the menu and EndGameFromRevive clear it.
                SpriteMgr.instance.skillAccumulationBarAllowed = 0;
                // Cleared through the cached dataManager, so it needs Start to have run.
                dataManager.reviveTotalLevel = 0;
                break;
            case ClickType.Pause:

            // Pause silences the same three sound sources as Restart before it freezes the game.
            AudioManager.instance.stopAllAudio();
            ProjectileManager.instance.audioStoppingLoop();
                HighscoreAnim.instance.stopHighScoreAnimeSoundloop();

                // GameManager gets the pause flag first, then the pause panel is shown if it
                // exists.
                GameManager.instance.PauseGame(true);
                if(GameManager.instance.panelPause !=null)
                {
                    GameManager.instance.panelPause.SetActive(true);
                }

                

                // No tap sound is played for Pause, because all audio was just stopped.
                clickSound = false;
                // A time scale of 0 stops time-scaled movement and physics until Resume, Restart
                // or MainMenuRestartSpecial sets it back to 1.
                Time.timeScale = 0;
                break;
            case ClickType.Resume:
                // Resume undoes the steps of Pause: audio and loops are replayed, the
                // pause flag is cleared, the panel is hidden and time is restored to 1.
                AudioManager.instance.replayAllAudio();
            // Undoes the audioStoppingLoop that Pause called.
            ProjectileManager.instance.audioReplayLoop();
                GameManager.instance.PauseGame(false);
                if(GameManager.instance.panelPause !=null)
                {
                    GameManager.instance.panelPause.SetActive(false);
                }
                SocialMgr.instance.showBannerAds (false);
                Time.timeScale = 1;
                // Hides the pause-click texture and turns the pause menu's restart and
                // back-to-menu colliders back on. Revive and EndGameFromRevive turn the same two
                // colliders on.
                if(GameManager.instance.pauseClickTextureRevert !=null)
                {
                    GameManager.instance.pauseClickTextureRevert.renderer.enabled = false;
                }
                if(GameManager.instance.pauseToRestartGame !=null)
                {
                    GameManager.instance.pauseToRestartGame.collider.enabled = true;
                }
                if(GameManager.instance.pauseToBackToMenu !=null)
                {
                    GameManager.instance.pauseToBackToMenu.collider.enabled = true;
                }
                break;
            case ClickType.ToggleTutorial:
                // GameManager handles the tutorial toggle itself; this case adds nothing else.
                GameManager.instance.ToggleTutorial();
                break;

            case ClickType.Missions:
                // Writing 0 to "showBuy" marks this as the plain Missions entry, unlike
                // ByPassMissionOne, which writes 1.
                PlayerPrefs.SetInt ("showBuy", 0);
                missionBypassMenuScroll = 1;
            // The coin total is read when the missions screen opens.
            totalCoinsAvailable = dataManager.GetTotalCoins(true);
                GUIManager.instance.ShowGUI(GUIState.Missions);
                break;

            case ClickType.StoreNext:
                // true moves to the next store item and false to the previous one, as the two
                // cases show.
                GUIManager.instance.RotateStoreItem(true);
                break;
            case ClickType.StorePrevious:
                GUIManager.instance.RotateStoreItem(false);
                break;
            case ClickType.StorePurchase:

                // GUIManager decides what is bought and what it costs; this case only forwards the
                // tap.
                GUIManager.instance.PurchaseStoreItem();
                break;
            
            case ClickType.StoreTogglePowerUps:
                // GUIManager flips the power-up visibility itself; this case only forwards the
                // tap.
                GUIManager.instance.TogglePowerUpVisiblity();
                break;
            case ClickType.MainMenuFromStore:
            
                // Undoes the Store case: the panel permissions are cleared before
                // panelStatus(false), the store and its item preview are removed, and then the
                // game returns to the menu.
                SpriteMgr.instance.StorePanelRightAllowed = 0;
                SpriteMgr.instance.StorePanelBottomAllowed = 0;
                SpriteMgr.instance.panelStatus(false);
                GameManager.instance.ShowStore(false);
                GUIManager.instance.RemoveStoreItemPreview();
                GameManager.instance.BackToMainMenu(false);

                    if(PlayerController.instance.hover !=null)
                    {
                        PlayerController.instance.hover.SetActive(false);
                    }
                    if(PlayerController.instance.saucer !=null)
                    {
                        PlayerController.instance.saucer.SetActive(false);
                    }
                    if(PlayerController.instance.bazooka !=null)
                    {
                        PlayerController.instance.bazooka.SetActive(false);
                    }
                    if(PlayerController.instance.bazookaSuit1 !=null)
                    {
                        PlayerController.instance.bazookaSuit1.SetActive(false);
                    }
                    if(PlayerController.instance.bazookaSuit2 !=null)
                    {
                        PlayerController.instance.bazookaSuit2.SetActive(false);
                    }
                    if(PlayerController.instance.bazookaSuit3 !=null)
                    {
                        PlayerController.instance.bazookaSuit3.SetActive(false);
                    }
                    if(PlayerController.instance.slideParticles !=null)
                    {
                        PlayerController.instance.slideParticles.SetActive(false);
                    }
                    if(PlayerController.instance.ToonerWeapon !=null)
                    {
                        PlayerController.instance.ToonerWeapon.SetActive(false);
                    }
                    if(PlayerController.instance.hoveryVehicle !=null)
                    {
                        PlayerController.instance.hoveryVehicle.SetActive(false);
                    }
                    if(PlayerController.instance.burnDeathParticle !=null)
                    {
                        PlayerController.instance.burnDeathParticle.SetActive(false);
                    }
                    // Unlike the Store case, this path also hides all five power-up particle
                    // objects and the magnet holder.
                    if(PlayerController.instance.powerUpParticlesOne !=null)
                    {
                        PlayerController.instance.powerUpParticlesOne.SetActive(false);
                    }
                    if(PlayerController.instance.powerUpParticlesTwo !=null)
                    {
                        PlayerController.instance.powerUpParticlesTwo.SetActive(false);
                    }
                    if(PlayerController.instance.powerUpParticlesThree !=null)
                    {
                        PlayerController.instance.powerUpParticlesThree.SetActive(false);
                    }
                    if(PlayerController.instance.powerUpParticlesFour !=null)
                    {
                        PlayerController.instance.powerUpParticlesFour.SetActive(false);
                    }
                    if(PlayerController.instance.powerUpParticlesFive !=null)
                    {
                        PlayerController.instance.powerUpParticlesFive.SetActive(false);
                    }
                    if(PlayerController.instance.magnetHolder !=null)
                    {
                        PlayerController.instance.magnetHolder.SetActive(false);
                    }
                    
                    // Here the four bars are checked for null, unlike in Store and Restart.
                    if(PowerUpManager.instance.coinMagnetCircleBar !=null)
                    {
                        PowerUpManager.instance.coinMagnetCircleBar.SetActive(false);
                    }
                    if(PowerUpManager.instance.doubleCoinCircleBar !=null)
                    {
                        PowerUpManager.instance.doubleCoinCircleBar.SetActive(false);
                    }
                    if(PowerUpManager.instance.speedBoostCircleBar !=null)
                    {
                        PowerUpManager.instance.speedBoostCircleBar.SetActive(false);
                    }
                    if(PowerUpManager.instance.hoveryCircleBar !=null)
                    {
                        PowerUpManager.instance.hoveryCircleBar.SetActive(false);
                    }
                    
                    GUIManager.powerUpinProgress = 0;
                SocialMgr.instance.showBannerAds(false);
                // Leaving the store hides the banner and asks for an interstitial ad, the same as
                // MainMenuRestart.
                SocialMgr.instance.showInterAds();

                // Both smashers are checked for null here before they are turned off.
                if(ProjectileManager.instance.skillOneSmasherCollider !=null)
                {
                    ProjectileManager.instance.skillOneSmasherCollider.SetActive(false);
                }
                if(ProjectileManager.instance.skillThreeSmasherCollider !=null)
                {
                    ProjectileManager.instance.skillThreeSmasherCollider.collider.enabled = false;
                }
                
                break;
            
            case ClickType.EndGameFromStore:

                // Closes the store to the end-game screen instead of the menu, and hides the same
                // gear and bars.
                GameManager.instance.ShowStore(false);
                GUIManager.instance.RemoveStoreItemPreview();
                GUIManager.instance.ShowGUI(GUIState.EndGame);
                // Except for slideParticles, every object here is used without a null check, so
                // each one must exist when this path is taken.
                PlayerController.instance.hover.SetActive(false);
                PlayerController.instance.saucer.SetActive(false);
                PlayerController.instance.bazooka.SetActive(false);
                PlayerController.instance.bazookaSuit1.SetActive(false);
                PlayerController.instance.bazookaSuit2.SetActive(false);
                PlayerController.instance.bazookaSuit3.SetActive(false);
                if(PlayerController.instance.slideParticles !=null)
                {
                    PlayerController.instance.slideParticles.SetActive(false);
                }
                PlayerController.instance.ToonerWeapon.SetActive(false);
                PlayerController.instance.hoveryVehicle.SetActive(false);
               
                PlayerController.instance.burnDeathParticle.SetActive(false);
                PowerUpManager.instance.coinMagnetCircleBar.SetActive(false);
                PowerUpManager.instance.doubleCoinCircleBar.SetActive(false);
                PowerUpManager.instance.speedBoostCircleBar.SetActive(false);
                PowerUpManager.instance.hoveryCircleBar.SetActive(false);
                GUIManager.powerUpinProgress = 0;
                PlayerController.instance.magnetHolder.SetActive(false);

                ProjectileManager.instance.skillOneSmasherCollider.SetActive(false);
                ProjectileManager.instance.skillThreeSmasherCollider.collider.enabled = false;

                break;

            // Facebook and Twitter taps do nothing beyond the tap sound played at the end of
            // OnClick.
            case ClickType.Facebook:
              
                break;
            case ClickType.Twitter:
                break;

            case ClickType.Revive:

                    // The pause menu's restart and back-to-menu colliders are turned back on
                    // before the revive attempt.
                    if(GameManager.instance.pauseToRestartGame !=null)
                    {
                        GameManager.instance.pauseToRestartGame.collider.enabled = true;
                    }
                    if(GameManager.instance.pauseToBackToMenu !=null)
                    {
                        GameManager.instance.pauseToBackToMenu.collider.enabled = true;
                    }
                // GameManager decides whether the revive happens. Afterwards the banner is hidden
                // and the magnet and both smashers are turned off.
                GameManager.instance.TryRevive();
                SocialMgr.instance.showBannerAds (false);
                PlayerController.instance.magnetHolder.SetActive(false);

                ProjectileManager.instance.skillOneSmasherCollider.SetActive(false);
                ProjectileManager.instance.skillThreeSmasherCollider.collider.enabled = false;
                break;
            case ClickType.EndGameFromRevive:

                    // Turns down a revive: the pause colliders come back and the skill bar button
                    // is cleared.
                    if(GameManager.instance.pauseToRestartGame !=null)
                    {
                        GameManager.instance.pauseToRestartGame.collider.enabled = true;
                    }
                    if(GameManager.instance.pauseToBackToMenu !=null)
                    {
                        GameManager.instance.pauseToBackToMenu.collider.enabled = true;
                    }
                PlayerController.instance.skillBarButton = 0;

                // GameOver runs before the end-game screen is shown, so that screen shows the data
                // after the run has been closed.
                DataManager.instance.GameOver();

                GUIManager.instance.ShowGUI(GUIState.EndGame);

                DataManager.skillBarReload =0;
                // The run's skill ends with it, as in MainMenuRestartSpecial: its reverts stop and
                // the next run's bar starts over.
                ProjectileManager.instance.StopCoroutine ("nextStageRevertSkillOne");
                ProjectileManager.instance.StopCoroutine ("nextStageRevertSkillTwo");
                ProjectileManager.instance.StopCoroutine ("nextStageRevertSkillThree");
                ProjectileManager.instance.StopCoroutine ("revertTapNormal");
                ProjectileManager.instance.StopCoroutine ("revertTapAdvance");
                ProjectileManager.instance.StopCoroutine ("revertTapExpert");
                // These lines put the skill reload state back to the same start values used by
                // Restart and MainMenuRestartSpecial.
                PlayerPrefs.SetInt ("skillReloadBarAllowed", 1);
                SpriteMgr.instance.startSkillNow(false);
                SpriteMgr.instance.skillAccumulationBarAllowed = 0;
                ProjectileManager.instance.skill1BulletTimeFrame = 100;
                ProjectileManager.instance.skill2BulletTimeFrame = 90;
                ProjectileManager.instance.skill3BulletTimeFrame = 100;
                ProjectileManager.instance.reloadingSkillOne = 0;
                ProjectileManager.instance.reloadingSkillTwo = 0;
                ProjectileManager.instance.reloadingSkillThree = 0;
                SpriteMgr.instance.startSkill1TextureProgress.SetActive (false);
                SpriteMgr.instance.startSkill2TextureProgress.SetActive (false);
                SpriteMgr.instance.startSkill3TextureProgress.SetActive (false);

                // The end-game screen shows the banner.
                SocialMgr.instance.showBannerAds (true);
                break;

            case ClickType.ByPassMissionOne:
                // This opens the same Missions screen as the Missions button but with showBuy = 1
                // and the bypass panel allowed. ByPassMissionMenu clears the panel permission;
                // the Missions button clears showBuy.
                PlayerPrefs.SetInt ("showBuy", 1);
                missionBypassMenuScroll = 1;
                SpriteMgr.instance.MissionBypassPanelAllowed = 1;
                SpriteMgr.instance.panelStatus (true);

                GUIManager.instance.ShowGUI (GUIState.Missions);

                SocialMgr.instance.showBannerAds(true);
                break;

            case ClickType.ByPassMissionMenu:
                // Undoes ByPassMissionOne: an interstitial is asked for, the scroll flag and
                // bypass panel permission are cleared, the panel is closed, and the game returns
                // to the menu.
                SocialMgr.instance.showInterAds();
                missionBypassMenuScroll = 0;
                SpriteMgr.instance.MissionBypassPanelAllowed = 0;
                SpriteMgr.instance.panelStatus (false);
                GameManager.instance.BackToMainMenu(false);

                SocialMgr.instance.showBannerAds(false);
                break;

            case ClickType.MainMenuRestartSpecial:

                // Works like Restart, but returns to the menu through BackToMainMenuSpecial
                // instead of restarting the run. It also checks more of the objects it touches for
                // null.
                AudioManager.instance.stopAllAudio();
            ProjectileManager.instance.audioStoppingLoop();
                HighscoreAnim.instance.stopHighScoreAnimeSoundloop();
                // Skill one is made tappable here at once and again below in the skill one reset.
                ProjectileManager.instance.canTapSkillOne = 1;


                if(GameManager.instance.panelPause !=null)
                {
                    GameManager.instance.panelPause.SetActive(false);
                }
                // A time scale of 0 left by Pause is restored to 1 before the game returns to the
                // menu.
                Time.timeScale = 1;

            // Clears the started mark, the same as MainMenuRestart.
            SpriteMgr.instance.startGameStatus(false);
            PlayerController.instance.skillBarButton = 0;

                // Called with true. After it returns, gear, bars, power-ups, coroutines and skills
                // are reset the same way Restart resets them.
                GameManager.instance.BackToMainMenuSpecial(true);
    
                if(PlayerController.instance.hover !=null)
                {
                    PlayerController.instance.hover.SetActive(false);
                }
                if(PlayerController.instance.saucer !=null)
                {
                    PlayerController.instance.saucer.SetActive(false);
                }
                if(PlayerController.instance.bazooka !=null)
                {
                    PlayerController.instance.bazooka.SetActive(false);
                }
                if(PlayerController.instance.bazookaSuit1 !=null)
                {
                    PlayerController.instance.bazookaSuit1.SetActive(false);
                }
                if(PlayerController.instance.bazookaSuit2 !=null)
                {
                    PlayerController.instance.bazookaSuit2.SetActive(false);
                }
                if(PlayerController.instance.bazookaSuit3 !=null)
                {
                    PlayerController.instance.bazookaSuit3.SetActive(false);
                }
                if(PlayerController.instance.slideParticles !=null)
                {
                    PlayerController.instance.slideParticles.SetActive(false);
                }
                if(PlayerController.instance.ToonerWeapon !=null)
                {
                    PlayerController.instance.ToonerWeapon.SetActive(false);
                }
                if(PlayerController.instance.burnDeathParticle !=null)
                {
                    PlayerController.instance.burnDeathParticle.SetActive(false);
                }
         
                if(PowerUpManager.instance.coinMagnetCircleBar !=null)
                {
                    PowerUpManager.instance.coinMagnetCircleBar.SetActive(false);
                }
                if(PowerUpManager.instance.doubleCoinCircleBar !=null)
                {
                    PowerUpManager.instance.doubleCoinCircleBar.SetActive(false);
                }
                if(PowerUpManager.instance.speedBoostCircleBar !=null)
                {
                    PowerUpManager.instance.speedBoostCircleBar.SetActive(false);
                }
                if(PowerUpManager.instance.hoveryCircleBar !=null)
                {
                    PowerUpManager.instance.hoveryCircleBar.SetActive(false);
                }

                GUIManager.powerUpinProgress = 0;
                // Ends the running power-up and then clears the static hovery and speed-boost
                // flags.
                PowerUpManager.instance.DeactivatePowerUp();

                if(PlayerController.instance.powerUpParticlesFive !=null)
                {
                    PlayerController.instance.powerUpParticlesFive.SetActive(false);
                }
                PowerUpManager.hoveryActive = 0;
                PowerUpManager.speedBoostActive =0;
                if(PowerUpManager.instance.hoveryCircleBar !=null)
                {
                    PowerUpManager.instance.hoveryCircleBar.SetActive (false);
                }
                if(PlayerController.instance.hoveryVehicle !=null)
                {
                    PlayerController.instance.hoveryVehicle.SetActive (false);
                }
                if(PlayerController.instance.OnePlusLifeCollider !=null)
                {
                    PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
                }
                if(PlayerController.instance.OnePlusLifeColliderSlider !=null)
                {
                    PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
                }
            // The same six named revert coroutines that Restart stops.
            ProjectileManager.instance.StopCoroutine ("nextStageRevertSkillOne");
            ProjectileManager.instance.StopCoroutine ("nextStageRevertSkillTwo");
            ProjectileManager.instance.StopCoroutine ("nextStageRevertSkillThree");
            ProjectileManager.instance.StopCoroutine ("revertTapNormal");
            ProjectileManager.instance.StopCoroutine ("revertTapAdvance");
            ProjectileManager.instance.StopCoroutine ("revertTapExpert");
            
                if(PlayerController.instance.OnePlusLifeCollider !=null)
                {
                    PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
                }
                if(PlayerController.instance.OnePlusLifeColliderSlider !=null)
                {
                    PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
                }
            PlayerAnimation.instance.skillNormal = 0;
            DataManager.skillBarReload = 0;

           

            PlayerPrefs.SetInt ("skillReloadBarAllowed", 1);
            SpriteMgr.instance.startSkillNow(false);

                ProjectileManager.instance.tapNormal = 0;
                // The smasher and the progress textures below are checked for null on this path.
                if(ProjectileManager.instance.skillOneSmasherCollider !=null)
                {
                    ProjectileManager.instance.skillOneSmasherCollider.SetActive(false);
                }

                ProjectileManager.instance.canTapSkillOne = 1;
                ProjectileManager.instance.skill1BulletTimeFrame = 100;

                ProjectileManager.instance.reloadingSkillOne = 0; 
                // Hidden only if it exists, unlike in Restart.
                if(SpriteMgr.instance.startSkill1TextureProgress !=null)
                {
                    SpriteMgr.instance.startSkill1TextureProgress.SetActive (false);
                }
                //Skill 2 (Advance) Reset

                if(PlayerController.instance.OnePlusLifeCollider !=null)
                {
                    PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
                }
                if(PlayerController.instance.OnePlusLifeColliderSlider !=null)
                {
                    PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
                }
            PlayerAnimation.instance.skillAdvance = 0;
            SpriteMgr.instance.startSkillNow(false);
            PlayerPrefs.SetInt ("skillReloadBarAllowed", 1);
            DataManager.skillBarReload = 0;
            
                if(PlayerController.instance.coinMagnetTrigger !=null)
                {
                    PlayerController.instance.coinMagnetTrigger.SetActive(false);
                }
                ProjectileManager.instance.canTapSkillTwo = 1;

                ProjectileManager.instance.reloadingSkillTwo = 0;
                ProjectileManager.instance.skill2BulletTimeFrame = 90;
                if(SpriteMgr.instance.startSkill2TextureProgress !=null)
                {
                    SpriteMgr.instance.startSkill2TextureProgress.SetActive (false);
                }
                //Skill 3 (Expert) Reset

                if(PlayerController.instance.OnePlusLifeCollider !=null)
                {
                    PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
                }
                if(PlayerController.instance.OnePlusLifeColliderSlider !=null)
                {
                    PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
                }
            PlayerAnimation.instance.skillExpert = 0;
            SpriteMgr.instance.startSkillNow(false);
            PlayerPrefs.SetInt ("skillReloadBarAllowed", 1);
            DataManager.skillBarReload = 0;

            // The skill three smasher's collider is used without a null check, so it must exist.
            ProjectileManager.instance.skillThreeSmasherCollider.collider.enabled = false;
            ProjectileManager.instance.skillThreeSmasherCollider.transform.Translate(Vector3.forward * Time.deltaTime * 0);
            ProjectileManager.instance.skillThreeRevertPositionPass();

            ProjectileManager.instance.tapExpert = 0;
            ProjectileManager.instance.canTapSkillThree = 1;


            ProjectileManager.instance.reloadingSkillThree = 0;
            ProjectileManager.instance.skill3BulletTimeFrame = 100;
                if(SpriteMgr.instance.startSkill3TextureProgress !=null)
                {
                    SpriteMgr.instance.startSkill3TextureProgress.SetActive (false);
                }
            ProjectileManager.instance.bazookaShooten1 = 0;
            ProjectileManager.instance.bazookaShooten2 = 0;
            ProjectileManager.instance.bazookaShooten3 = 0;
            ProjectileManager.instance.bazookaShooten4 = 0;
            ProjectileManager.instance.bazookaShooten5 = 0;
            // The banner is hidden and the magnet holder and skill one smasher are turned off if
            // present.
            SocialMgr.instance.showBannerAds(false);
                if(PlayerController.instance.magnetHolder !=null)
                {
                    PlayerController.instance.magnetHolder.SetActive(false);
                }
                if(ProjectileManager.instance.skillOneSmasherCollider !=null)
                {
                    ProjectileManager.instance.skillOneSmasherCollider.SetActive(false);
                }
            // Clears the skill accumulation bar permission and the revive counter, the same as
            // MainMenuRestart.
            SpriteMgr.instance.skillAccumulationBarAllowed = 0;
            dataManager.reviveTotalLevel = 0;
            break;
            case ClickType.StartSkillButton:
                // ProjectileManager decides which skill to start.
                ProjectileManager.instance.StartSkill();
                break;
            case ClickType.QuitYes:
                // Application.Quit has no effect in the Unity editor; it only closes a built
                // player.
                Application.Quit ();
                break;
            case ClickType.QuitNo:
                // Turning down the exit dialog clears its permission flag, returns to the menu and
                // closes the panel.
                SpriteMgr.instance.fullExitGameAllowed = 0;
                GameManager.instance.BackToMainMenu(false);
                SpriteMgr.instance.panelStatus(false);
                break;
            case ClickType.Settings:
                // Sets the settings permission before panelStatus(true), then shows the banner.
                SpriteMgr.instance.settingMenuAllowed = 1;
                SpriteMgr.instance.panelStatus(true);
                SocialMgr.instance.showBannerAds(true);
                break;
            case ClickType.Shop:
                // The shop always opens on the first menu bar, because shopMenuBarSwap is reset to
                // 0 before the panel opens.
                ShopMgr.instance.shopMenuBarSwap = 0;
                SpriteMgr.instance.shopGiftMenuAllowed = 1;
                SpriteMgr.instance.panelStatus(true);
                SocialMgr.instance.showBannerAds(true);
                break;
            case ClickType.buy8000:
                // Each buy button passes a fixed product id string to the Google in-app billing
                // wrapper. This method does not change the coin balance; it only starts the
                // purchase.
                GoogleIAB.Instance ().Purchase ("pizzas_8000");
            break;
            case ClickType.buy30000:
                GoogleIAB.Instance ().Purchase ("pizzas_30000");
            break;
            case ClickType.buy80000:
                GoogleIAB.Instance ().Purchase ("pizzas_80000");
            break;
            case ClickType.buy350000:
                GoogleIAB.Instance ().Purchase ("pizzas_350000");
            break;
            case ClickType.shopMenuBar1:
                // The two bar buttons set shopMenuBarSwap to 0 or 1 to pick which shop bar is
                // shown.
                ShopMgr.instance.shopMenuBarSwap = 0;
                break;
            case ClickType.shopMenuBar2:

                ShopMgr.instance.shopMenuBarSwap = 1;
            break;
            case ClickType.GiftInitiateColliderFBLogin:
                // Starts the Facebook login; this case gives no reward.
                FacebookSNS.Instance ().Login ();
            break;
            case ClickType.GiftCollectColliderFBLogin:
                // The collect sound is played before the balance is updated.
                AudioManager.instance.PlaySoundEffect(SoundEffects.collectedGiftSounddEffect);
                currentAvailableCashForGift = PlayerPrefs.GetInt ("Coins");

                // Reads the balance and writes it back plus 800. For example, a balance of 1200
                // becomes 2000. Each tap adds the reward again, and "DoneFBLoggedInCollection" is
                // set to 1 afterwards.
                PlayerPrefs.SetInt ("Coins", currentAvailableCashForGift + 800);
                PlayerPrefs.SetInt ("DoneFBLoggedInCollection", 1);
            break;
            case ClickType.GiftInitiateColliderPostHighscore:

                // A high score of 0 or less gets the challenge text without a number. Any higher
                // score is put into the post text.
                if (dataManager.GetHighScore() <=0) {
                    FacebookSNS.Instance().PostStoryWithFeedDialog( null, "Challenge and try to beat my highscore\n Come play this game!", "This is really an awesome game", "Hardest Village Run", "http://play.google.com/store/apps/details?id=com.GalviRio.HardestVillageRun", "https://lh4.ggpht.com/sZa5nJ0h68F66V5rNUfFaP1Nop0_QFQ2AWfPsiAOVaGUpPYtyWkarCpl3FOFiefLIQ=w300", null);
                }
                else {
                    FacebookSNS.Instance().PostStoryWithFeedDialog( null, "My highscore is "+dataManager.GetHighScore()+"\n Come play this game!", "This is really an awesome game", "Hardest Village Run", "http://play.google.com/store/apps/details?id=com.GalviRio.HardestVillageRun", "https://lh4.ggpht.com/sZa5nJ0h68F66V5rNUfFaP1Nop0_QFQ2AWfPsiAOVaGUpPYtyWkarCpl3FOFiefLIQ=w300", null);
                }
                // The flag is set as soon as the dialog is asked for, whether or not the post is
                // finished.
                PlayerPrefs.SetInt ("DoneHighscorePart1", 1);
            break;
            case ClickType.GiftCollectColliderPostHighscore:
                // Adds 500 to "Coins" the same way. For example, 300 becomes 800. It then sets
                // "DoneHighscorePart2".
                AudioManager.instance.PlaySoundEffect(SoundEffects.collectedGiftSounddEffect);
                currentAvailableCashForGift = PlayerPrefs.GetInt ("Coins");
                PlayerPrefs.SetInt ("Coins", currentAvailableCashForGift + 500);
                PlayerPrefs.SetInt ("DoneHighscorePart2", 1);
            break;

            case ClickType.GiftCollectCollider10missions:
                // Adds 1000 to "Coins". For example, 250 becomes 1250. It then sets
                // "pass10misions" to 1.
                AudioManager.instance.PlaySoundEffect(SoundEffects.collectedGiftSounddEffect);
                currentAvailableCashForGift = PlayerPrefs.GetInt ("Coins");

                PlayerPrefs.SetInt ("Coins", currentAvailableCashForGift + 1000);
                PlayerPrefs.SetInt ("pass10misions", 1);
            break;
            

            case ClickType.GiftInitiateColliderLikeUs:
                // Opens the page with Application.OpenURL and sets the first like-us flag right
                // away, without knowing whether the page was liked.
                Application.OpenURL ("http://www.facebook.com/HardestVillageRun");
                PlayerPrefs.SetInt ("DoneLikeUsPart1", 1);
            break;
            case ClickType.GiftCollectColliderLikeUs:
                AudioManager.instance.PlaySoundEffect(SoundEffects.collectedGiftSounddEffect);
                currentAvailableCashForGift = PlayerPrefs.GetInt ("Coins");
                // Adds 500 to "Coins" and marks the like-us gift as collected.
                PlayerPrefs.SetInt ("Coins", currentAvailableCashForGift + 500);
                PlayerPrefs.SetInt ("DoneLikeUsPart2", 1);
            break;
            case ClickType.GiftInitiateColliderInvite:
                // Asks FacebookSNS to post the invite message, then sets the first invite flag at
                // once.
                FacebookSNS.Instance().PostMessage( "This is really an awesome game!", "http://play.google.com/store/apps/details?id=com.GalviRio.HardestVillageRun", "Hardest Village Run","https://lh4.ggpht.com/sZa5nJ0h68F66V5rNUfFaP1Nop0_QFQ2AWfPsiAOVaGUpPYtyWkarCpl3FOFiefLIQ=w300", "Come play this game!");
                PlayerPrefs.SetInt ("InviteFriendscorePart1", 1);
            break;
            case ClickType.GiftCollectColliderInvite:
                AudioManager.instance.PlaySoundEffect(SoundEffects.collectedGiftSounddEffect);
                // Adds 500 to "Coins" and marks the invite gift as collected.
                currentAvailableCashForGift = PlayerPrefs.GetInt ("Coins");
                PlayerPrefs.SetInt ("Coins", currentAvailableCashForGift + 500);
                PlayerPrefs.SetInt ("InviteFriendscorePart2", 1);
            break;

            case ClickType.sharetoFBScreenshotFromStatsMenu:
                // Uses the same split as the high-score post: a score of 0 or less shares the
                // plain text, and a higher one puts the score in the caption.
                if(dataManager.GetHighScore() <=0)
                {
                FacebookSNS.Instance().PostScreenShot("Awesome Game!! \n Play Hardest Village Run: http://play.google.com/store/apps/details?id=com.GalviRio.HardestVillageRun");
                }

                else
                {
                FacebookSNS.Instance().PostScreenShot("My highscore: " + dataManager.GetHighScore() + "\nPlay Hardest Village Run: http://play.google.com/store/apps/details?id=com.GalviRio.HardestVillageRun");
                }
            break;
            
            case ClickType.sharetoFBBPostScoreFromGameOverMenu:
                // There is no zero check here, so a high score of 0 is posted as it is.
                FacebookSNS.Instance().PostStoryWithFeedDialog( null, "My highscore is " +dataManager.GetHighScore() + "!", "This is really an awesome game", "Hardest Village Run - Come play this game! ", "http://play.google.com/store/apps/details?id=com.GalviRio.HardestVillageRun", "https://lh4.ggpht.com/sZa5nJ0h68F66V5rNUfFaP1Nop0_QFQ2AWfPsiAOVaGUpPYtyWkarCpl3FOFiefLIQ=w300", null);
                break;

            case ClickType.backToMissionByPassFromCustomShopPizzaPackMenu:
                // Goes back from the custom shop to the mission bypass menu: the overall menu is
                // shown and both shop screens are hidden.
                Scroll.instance.missionBypassOverallMenu.SetActive(true);
                Scroll.instance.customPurchaseMoreMissionBypase.SetActive(false);
                Scroll.instance.customShopMenuforMissionBypass.SetActive(false);
                break;
            
            case ClickType.backToReviveFromCustomShopPizzaPackMenu:
            // The pause collider that OnClick just turned on is turned off again while the revive
            // menu is shown. This line uses pauseCollider without a null check.
            GameManager.instance.pauseCollider.collider.enabled = false;
                GameManager.instance.reviveOverallMenu.SetActive(true);
                GameManager.instance.customShopMenuforRevive.SetActive(false);
                GameManager.instance.customPurchaseMoreRevive.SetActive(false);
                break;

            case ClickType.backToUpgradeStoreFromCustomShopPizzaPackMenu:
                // Shows the upgrade store's overall menu again and hides both of its custom shop
                // screens.
                GameManager.instance.upgradeStoreOverallMenu.SetActive(true);
                GameManager.instance.customPurchaseMoreUpgradeStore.SetActive(false);
                GameManager.instance.customShopMenuforUpgradeStore.SetActive(false);
                break;

            case ClickType.yesMissionByPassFromCustomShopPizzaPackMenu:
                // The yes cases do the reverse of the back cases: the overall menu is hidden and
                // the custom shop menu is shown.
                Scroll.instance.missionBypassOverallMenu.SetActive(false);
                Scroll.instance.customPurchaseMoreMissionBypase.SetActive(false);
                Scroll.instance.customShopMenuforMissionBypass.SetActive(true);
                break;

            case ClickType.yesReviveFromCustomShopPizzaPackMenu:
            // As in the revive back case, the pause collider is turned off again while the revive
            // shop is shown.
            GameManager.instance.pauseCollider.collider.enabled = false;
                GameManager.instance.reviveOverallMenu.SetActive(false);
                GameManager.instance.customPurchaseMoreRevive.SetActive(false);
                GameManager.instance.customShopMenuforRevive.SetActive(true);
                break;

            case ClickType.yesUpgradeStoreFromCustomShopPizzaPackMenu:
                // Opens the upgrade store's custom shop and hides the overall menu and the
                // purchase-more screen.
                GameManager.instance.upgradeStoreOverallMenu.SetActive(false);
                GameManager.instance.customPurchaseMoreUpgradeStore.SetActive(false);
                GameManager.instance.customShopMenuforUpgradeStore.SetActive(true);
                break;

            case ClickType.SoundFXOnOff:
                // The switch is flipped first and the branches test its new value, so one tap
                // moves the sound effects from one state to the other.
                AudioManager.instance.soundFXSwitch = !AudioManager.instance.soundFXSwitch;
                // When the flipped switch is true, the effect volume and listeners are set to 0
                // and "soundFXEnabled" is stored as 1. When it is false, they are set to 0.8 and
                // the key is stored as 0.
                if(AudioManager.instance.soundFXSwitch)
                {
                    AudioManager.instance.soundEffectsVolume = 0;
                    AudioManager.instance.MuteAllAudioListenerForSoundFx(0, 0);
                    PlayerPrefs.SetInt ("soundFXEnabled", 1);
                }
                else if(!AudioManager.instance.soundFXSwitch)
                {
                    AudioManager.instance.soundEffectsVolume = 0.8f;
                    AudioManager.instance.MuteAllAudioListenerForSoundFx(0.8f, 1);
                    PlayerPrefs.SetInt ("soundFXEnabled", 0);
                }
             
            break;

            case ClickType.MusicOnOff:
                // Uses the same flip-then-test pattern for music: a true switch gives volume 0,
                // PlayBackgroundMusic(false, 2) and "musicEnabled" 1; a false switch gives 0.2,
                // true and 0.
                AudioManager.instance.musicSwitch = !AudioManager.instance.musicSwitch;
                if(AudioManager.instance.musicSwitch)
                {
                    AudioManager.instance.backgroundMusicVolume = 0;
                    AudioManager.instance.PlayBackgroundMusic(false,2);
                    PlayerPrefs.SetInt ("musicEnabled", 1);
                }
                else if(!AudioManager.instance.musicSwitch)
                {
                    AudioManager.instance.backgroundMusicVolume = 0.2f;
                    AudioManager.instance.PlayBackgroundMusic(true,2);
                    PlayerPrefs.SetInt ("musicEnabled", 0);
                }
            break;

           case ClickType.FreeCandyMenuVideo:

                // Rewarded video providers are tried in a fixed order: Unity Ads first, then
                // Vungle, then AdColony as the last resort. The AdColony call is made without
                // checking whether an ad is available. Each one reports how its video ended.
                if(Advertisement.isReady(null))
                    {
                        // Unity Ads path: the result callback is set before Show, so the reward is
                        // decided when the ad reports how it ended.
                        ShowOptions options = new ShowOptions();
                        // Only ShowResult.Finished counts as watched; a skipped or failed ad
                        // passes false and gives no candy.
                        options.resultCallback = result => FreeCandyVideoEnded(result == ShowResult.Finished);
                        Advertisement.Show(null, options); 
                    }
                    else if (Vungle.isAdvertAvailable())  {
                        // The handler is removed before it is added, so repeated taps leave
                        // exactly one subscription and a finished Vungle ad pays out once.
                        Vungle.onAdFinishedEvent -= VungleFreeCandyVideoEnded;
                        Vungle.onAdFinishedEvent += VungleFreeCandyVideoEnded;
                        Vungle.playAd(false,string.Empty);
                    }
                    else {
                        // The delegate is assigned with = rather than +=, so each tap replaces the
                        // last handler and never stacks a second one.
                        AdColony.OnV4VCResult = (success, name, amount) => FreeCandyVideoEnded(success);
                        AdcolonyMgr.instance.PlayV4VCAd("YOUR_ADCOLONY_ZONE_ID", false, true);
                    }

                // This flag is written on every tap, whichever provider was used and before any
                // video result arrives.
                PlayerPrefs.SetInt ("PlayV4VCAdinMenu", 1);

                // Schedules a local notification through the notification helper.
                NotificationsExample.instance.Local();
                // The current time is saved right after the video is asked for, so any timer
                // driven by TimerManager counts from this tap.
                TimerManager.instance.SaveOldDateTime();

            break;
            // A clickType with no case does nothing here but still gets the tap sound.
            default:
                break;
        }


        // Runs after every case, including the ones that only start asynchronous work such as
        // purchases, posts or ad videos.
        if(clickSound)
        {
            AudioManager.instance.PlaySoundEffect(SoundEffects.GUITapSoundEffect);
        }
    }

    // The free-candy video ended: three SecondaryCoins for one watched to its end, none for one
    // skipped or failed. For example, 10 candies become 13.
    void FreeCandyVideoEnded(bool watched)
    {
        if (watched)
        {
            // Reads, adds and writes back in one step. Nothing else in this method changes
            // "SecondaryCoins" between the read and the write.
            currentAvailableCandy= PlayerPrefs.GetInt("SecondaryCoins");
            PlayerPrefs.SetInt("SecondaryCoins",currentAvailableCandy+3);
        }
    }

    /// <summary>
    /// Adapts Vungle's finished event to the shared reward method: only a completed view earns the
    /// candy.
    /// </summary>
    void VungleFreeCandyVideoEnded(AdFinishedEventArgs args)
    {
        FreeCandyVideoEnded(args.IsCompletedView);
    }

    }
}
