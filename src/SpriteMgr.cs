/*
 * Drives the main menu, the store screens and the in-run score display by polling state every
 * frame. Other scripts, and this class's own entry points, set integer "Allowed" flags to 0 or 1
 * and change the text of store labels. Update turns those values into SetActive, renderer and
 * collider changes. Awake publishes the one instance through a static field so callers can reach
 * it. panelStatus, startGameStatus, startSkillNow and disablestartSkillButton only rewrite flags
 * or a few objects, and most visible changes wait for the next Update. Store pages are chosen by
 * exact string matches on label text, such as "Characters", "Power Ups", "Purchased" or a price
 * like "2500".
 */
using InfiniteRunner.Game;
using UnityEngine;


public class SpriteMgr : MonoBehaviour
{
    // panel login menu
    public GameObject settingMenu;
    /// <summary>
    /// Read every frame by Update: 1 activates settingMenu and any other value deactivates it.
    /// panelStatus(false) puts it back to 0, which closes the menu on the next frame.
    /// </summary>
    public int settingMenuAllowed = 0;

    public GameObject shopGiftMenu;
    /// <summary>
    /// Same rule as settingMenuAllowed, applied to shopGiftMenu. panelStatus(false) also resets
    /// this one to 0.
    /// </summary>
    public int shopGiftMenuAllowed = 0;

    public GameObject fullExitGame;
    /// <summary>
    /// Set to 1 by the Escape handler in Update, which then shows fullExitGame every frame. Neither
    /// panelStatus nor startGameStatus resets it.
    /// </summary>
    public int fullExitGameAllowed = 0;

    public GameObject upgradeButtonLogin;
    /// <summary>
    /// Has no initializer, so it is 0 until Start sets it to 1. It controls only the renderer of
    /// upgradeButtonLogin; the button's clickability is handled by the separate collider flags
    /// below.
    /// </summary>
    public int upgradeButtonLoginAllowed;

    public GameObject statsAchievementButtonLogin;
    public int statsAchievementButtonLoginAllowed;

    public GameObject shopGiftButtonLogin;
    public int shopGiftButtonLoginAllowed;

    public GameObject missionListButtonLogin;
    public int missionListButtonLoginAllowed;

    public GameObject settingButtonLogin;
    /// <summary>
    /// Besides the settings button renderer, this flag switches DirectionallightMenuSpecial and
    /// TapToStart on and off together with it.
    /// </summary>
    public int settingButtonLoginAllowed;

    public GameObject StorePanelRight;
    public int StorePanelRightAllowed = 0;

    public GameObject startButtonLogin;
    /// <summary>
    /// Gates both the start button's collider and the Escape key handler in Update. While it is 0,
    /// Escape is ignored.
    /// </summary>
    public int startButtonLoginAllowed;

    public GameObject statsAchievementButtonLoginCollider;
    /// <summary>
    /// The collider objects are kept apart from the visual buttons, so a button can stay visible
    /// but unclickable. panelStatus(true) relies on this: it dims the renderers and zeroes these
    /// collider flags.
    /// </summary>
    public int statsAchievementButtonLoginColliderAllowed;

    public GameObject settingButtonLoginCollider;
    public int settingButtonLoginColliderAllowed;

    public GameObject shopGiftButtonLoginCollider;
    public int shopGiftButtonLoginColliderAllowed;

    public GameObject shopStoreButtonLoginCollider;
    /// <summary>
    /// Besides the store collider, this flag decides whether freeGift may show. When it is 0,
    /// Update hides freeGift whatever PlayerPrefs holds.
    /// </summary>
    public int shopStoreButtonLoginColliderAllowed;

    public GameObject missionListButtonLoginCollider;
    public int missionListButtonLoginColliderAllowed;

    public GameObject MissionBypassPanel;
    /// <summary>
    /// Only read in this class, where 1 shows MissionBypassPanel. Nothing here ever sets it to 1.
    /// </summary>
    public int MissionBypassPanelAllowed = 0;

    public GameObject StorePanelBottom;
    public int StorePanelBottomAllowed = 0;

    public GameObject StatsPanelCenter;
    
    public GameObject skillAccumulationBar;
    /// <summary>
    /// Set to 1 by startGameStatus(true) and by startSkillNow(false). It is set to 0 by
    /// panelStatus(false), by startGameStatus(false) and by startSkillNow(true) when a skill can
    /// start.
    /// </summary>
    public int skillAccumulationBarAllowed = 0;
    /// <summary>
    /// Assigned in Awake. Other scripts use it to call the public methods and to set the flags.
    /// </summary>
    public static SpriteMgr instance;

    //------------------------------------start-game-score-panel-------------------

    public GUIText scoreCount;
    /// <summary>
    /// In Start the label gets the bare saved value; each Update then adds an "x" prefix.
    /// </summary>
    public GUIText multiplierCount;
    public GUIText pizzaCount;
    public GUIText candyCount;

    /// <summary>
    /// Both revive labels have their GUIText hidden in Start, but Update still rewrites their text
    /// every frame.
    /// </summary>
    public GUIText reviveCandyRequired;
    public GUIText reviveCandyAvailable;

    /// <summary>
    /// Update reads indexes 1 through 6 only, so the array needs at least seven entries. Index 0 is
    /// never read here.
    /// </summary>
    public Sprite[] pizzaCandyBG;
    /// <summary>
    /// Indexed by the score's digit count in Update, from 1 to 6, so it also needs at least seven
    /// entries.
    /// </summary>
    public Sprite[] scoreBG;

    public SpriteRenderer pizzaSprite;
    public SpriteRenderer candySprite;
    public SpriteRenderer scoreSprite;

    //------------------------------STORE PANELCENTER ----------------------------------
    //------------------------------MINI-SCREEN----------------

    public UILabel storeMenuTitle;

    /// <summary>
    /// Its exact text, "DoubleCoin", "Magnet", "SpeedBoost" or "Hovery", decides which power-up
    /// icon and page renderer Update enables.
    /// </summary>
    public UILabel storeItemDescription;

    /// <summary>
    /// Its exact text picks one of the three characterPage renderers. Any other text hides all
    /// three.
    /// </summary>
    public UILabel storeItemTitle;

    public SpriteRenderer storeMenuTitleLogo;

    /// <summary>
    /// Update moves this transform to storeMenuTitleLogoCharacterPos or
    /// storeMenuTitleLogoPowerUpPos, depending on which title is showing.
    /// </summary>
    public Transform storeMenuTitleLogoCollider;

    public Transform storeMenuTitleLogoCharacterPos;

    public Transform storeMenuTitleLogoPowerUpPos;

    public Sprite storeMenuTitleLogoCharacter;

    public Sprite storeMenuTitleLogoPowerup;

    //------------mini-screen description powerup

    public SpriteRenderer powerUpMagnet;

    public SpriteRenderer powerUpDoubleCoin;

    public SpriteRenderer powerUpSpeedBoost;

    public SpriteRenderer powerUpHovery;

    //------mini-screen description character

    public SpriteRenderer powerUpPage1;

    /// <summary>
    /// The four powerUpPage renderers pair one-to-one with the four power-up icons above: page 1
    /// with DoubleCoin, 2 with Magnet, 3 with SpeedBoost and 4 with Hovery.
    /// </summary>
    public SpriteRenderer powerUpPage2;

    public SpriteRenderer powerUpPage3;

    public SpriteRenderer powerUpPage4;

    //-------mini-screen current character description

    public SpriteRenderer characterPage1;

    public SpriteRenderer characterPage2;

    public SpriteRenderer characterPage3;

    //------------------------------------start-Skill-------------------

    public GameObject startSkillButtonCollider;

    /// <summary>
    /// A value of 0 means the skill button may be offered; disablestartSkillButton sets it to 1.
    /// startSkillNow(true) only shows the button while it is 0, and startSkillNow(false) resets it
    /// to 0.
    /// </summary>
    private int startedSkillprogress = 0;

    /// <summary>
    /// These three progress objects are only deactivated in Start; this class never reactivates
    /// them.
    /// </summary>
    public GameObject startSkill1TextureProgress;
    public GameObject startSkill2TextureProgress;
    public GameObject startSkill3TextureProgress;

    //-------------------------------------Store-Menu-----------------
    public GameObject freeGift;

    /// <summary>
    /// Shared by the character and upgrade pages. Update rewrites its collider state and its
    /// pressingButton reference every frame from the label text.
    /// </summary>
    public UIButton buyButton;
    /// <summary>
    /// Upgrade pages show their price art here, while character pages use characterBuyButton.
    /// </summary>
    public SpriteRenderer upgradeBuyButton;

    public SpriteRenderer characterBuyButton;

    /// <summary>
    /// Exact text "Power Ups" selects which of characterItems_Group and upgradeItems_Group is
    /// active.
    /// </summary>
    public UILabel storeLabelForMenuBar;

    /// <summary>
    /// Names the store entry currently selected: "Runner", "Escaper" or "Destroyer" for characters,
    /// or one of the four power-up names. It drives the buy button logic in Update.
    /// </summary>
    public UILabel descriptionForCharacterPowerUpsTextures;

    /// <summary>
    /// Compared as exact strings. "Purchased" marks a character as owned, and "1000", "2500",
    /// "5000", "15000" and "30000" map to upgrade tiers. Any other text on a power-up page is
    /// treated as fully upgraded.
    /// </summary>
    public UILabel coinPriceLabel;

    public GameObject characterItems_Group;

    public GameObject upgradeItems_Group;

    public GameObject RunnerVisibility;
    public GameObject EscaperrVisibility;
    public GameObject DestroyerrVisibility;

    /// <summary>
    /// Each visibility array needs at least six entries. Indexes 0 to 4 match the five price tiers
    /// and index 5 is the fully upgraded state, and exactly one entry is active for the selected
    /// power-up.
    /// </summary>
    public GameObject[] doubleCoinVisibility;
    public GameObject[] magnetVisibility;
    public GameObject[] SpeedBoostVisibility;
    public GameObject[] HoveryVisibility;

    /// <summary>
    /// These renderers serve only as sprite sources: Update copies their sprite into
    /// upgradeBuyButton instead of showing them directly.
    /// </summary>
    public SpriteRenderer upgradePrice1000;
    public SpriteRenderer upgradePrice2500;
    public SpriteRenderer upgradePrice5000;
    public SpriteRenderer upgradePrice15000;
    public SpriteRenderer upgradePrice30000;
    public SpriteRenderer upgradePriceFULL;

    /// <summary>
    /// Assigned to buyButton.pressingButton alongside the matching price sprite.
    /// </summary>
    public SpriteRenderer upgradePrice1000Pressed;
    public SpriteRenderer upgradePrice2500Pressed;
    public SpriteRenderer upgradePrice5000Pressed;
    public SpriteRenderer upgradePrice15000Pressed;
    public SpriteRenderer upgradePrice30000Pressed;

    public SpriteRenderer purchase5000Pressed;
    public SpriteRenderer purchase10000Pressed;

    /// <summary>
    /// Sprite sources for the character buy button: 5000 for "Escaper" and 10000 for "Destroyer".
    /// </summary>
    public SpriteRenderer purchase5000;
    public SpriteRenderer purchase10000;

    /// <summary>
    /// Copied into characterBuyButton when coinPriceLabel reads "Purchased".
    /// </summary>
    public SpriteRenderer purchaseSELECTED;


    /// <summary>
    /// Its processedText picks which tooner renderers show. "Hippy Destroyer" is the one case that
    /// shows two renderers.
    /// </summary>
    public UILabel TitleStoreUpgrade;
    public SpriteRenderer tooner1;
    public SpriteRenderer tooner2;
    public SpriteRenderer tooner3_0;
    public SpriteRenderer tooner3_1;

    /// <summary>
    /// While this panel is active, Update disables the game's pause collider.
    /// </summary>
    public GameObject revivePanel;

    public GameObject DirectionallightMenuSpecial;

    public GameObject TapToStart;

    public GameObject menuVideoCandyGift;

    public GameObject leaderboardButton;

    /// <summary>
    /// Update shows one of each on/off text pair from the AudioManager switches, and adds the ban
    /// overlay when a switch is true.
    /// </summary>
    public GameObject textMusicOn;
    public GameObject textSoundFXOn;
    public GameObject textMusicOff;
    public GameObject textSoundFXOff;
    public GameObject musicBan;
    public GameObject soundFXBan;

    public GameObject reviveVideoSprite;

    public void Awake()
    {
        // Awake runs before any Start, so other scripts can use SpriteMgr.instance in their own
        // Start. A second SpriteMgr would overwrite the reference.
        instance = this;
    }


    // Use this for initialization
    void Start()
    {
        // The skill progress visuals and the start-skill button begin hidden. Only
        // startSkillNow(true) shows the button again.
        startSkill1TextureProgress.SetActive(false);
        startSkill2TextureProgress.SetActive(false);
        startSkill3TextureProgress.SetActive(false);

        startedSkillprogress = 0;

        startSkillButtonCollider.SetActive(false);

        // These flags have no initializers and default to 0. Without these assignments, the first
        // Update would hide the login buttons and disable their colliders.
        upgradeButtonLoginAllowed = 1;
        statsAchievementButtonLoginAllowed = 1;
        shopGiftButtonLoginAllowed = 1;
        missionListButtonLoginAllowed = 1;
        settingButtonLoginAllowed = 1;

        startButtonLoginAllowed = 1;

        statsAchievementButtonLoginColliderAllowed = 1;
        shopStoreButtonLoginColliderAllowed = 1;
        missionListButtonLoginColliderAllowed = 1;
        settingButtonLoginColliderAllowed = 1;
        shopGiftButtonLoginColliderAllowed = 1;


        // Primes the labels before the first Update. "f0" formats with no decimals, so a float of
        // 1234.6 would appear as "1235".
        scoreCount.text = DataManager.instance.GetScore().ToString("f0");
        multiplierCount.text = PlayerPrefs.GetFloat("multiplierSaved").ToString("f0");
        pizzaCount.text = DataManager.instance.GetLevelCoins(true).ToString("f0");
       candyCount.text = DataManager.instance.GetLevelCoins(false).ToString("f0");

        // Goes through the guiText component to hide both revive labels. They stay hidden because
        // no code here re-enables them.
        reviveCandyRequired.guiText.enabled = false;
        reviveCandyAvailable.guiText.enabled = false;

        // Shown at start; from the first Update on, the PlayerPrefs check decides whether it
        // stays.
        freeGift.SetActive(true);

        menuVideoCandyGift.SetActive(true);

        leaderboardButton.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        // While revivePanel is active the pause collider is turned off, and otherwise it is turned
        // back on every frame. The null checks cover the case where GameManager has no
        // pauseCollider assigned.
        if (revivePanel.activeSelf == true)
        {
            if (GameManager.instance.pauseCollider != null)
            {
                GameManager.instance.pauseCollider.collider.enabled = false;
            }
        }
        else
        {
            if (GameManager.instance.pauseCollider != null)
            {
                GameManager.instance.pauseCollider.collider.enabled = true;
            }
        }
        // Escape works only while the start button is allowed. panelStatus(true) then sets
        // startButtonLoginAllowed to 0, so repeated presses do nothing until panelStatus(false)
        // runs.
        if (Input.GetKeyDown(KeyCode.Escape) && startButtonLoginAllowed == 1)
        {

            SocialMgr.instance.showInterAds();

            panelStatus(true);
            fullExitGameAllowed = 1;
        }
        // Any title other than these two leaves the logo sprite and collider position as they
        // were.
        if (storeMenuTitle.text == "Characters")
        {
            storeMenuTitleLogo.sprite = storeMenuTitleLogoCharacter;
            storeMenuTitleLogoCollider.transform.position = storeMenuTitleLogoCharacterPos.transform.position;
        }
        else if (storeMenuTitle.text == "Power Ups")
        {
            storeMenuTitleLogo.sprite = storeMenuTitleLogoPowerup;
            storeMenuTitleLogoCollider.transform.position = storeMenuTitleLogoPowerUpPos.transform.position;
        }




        //--------------PANEL CENTER STORE PAGE POWERUPS INFORMATION-------------------
        if (storeItemDescription.text == "DoubleCoin")
        {
            // This branch shows the DoubleCoin icon with page 1. Each branch enables exactly one
            // icon and its paired page, and unmatched text hides all eight renderers.
            powerUpMagnet.renderer.enabled = false;
            powerUpDoubleCoin.renderer.enabled = true;
            powerUpSpeedBoost.renderer.enabled = false;
            powerUpHovery.renderer.enabled = false;

            powerUpPage1.renderer.enabled = true;
            powerUpPage2.renderer.enabled = false;
            powerUpPage3.renderer.enabled = false;
            powerUpPage4.renderer.enabled = false;


        }
        else if (storeItemDescription.text == "Magnet")
        {
            powerUpMagnet.renderer.enabled = true;
            powerUpDoubleCoin.renderer.enabled = false;
            powerUpSpeedBoost.renderer.enabled = false;
            powerUpHovery.renderer.enabled = false;

            powerUpPage1.renderer.enabled = false;
            powerUpPage2.renderer.enabled = true;
            powerUpPage3.renderer.enabled = false;
            powerUpPage4.renderer.enabled = false;

        }
        else if (storeItemDescription.text == "SpeedBoost")
        {
            powerUpMagnet.renderer.enabled = false;
            powerUpDoubleCoin.renderer.enabled = false;
            powerUpSpeedBoost.renderer.enabled = true;
            powerUpHovery.renderer.enabled = false;

            powerUpPage1.renderer.enabled = false;
            powerUpPage2.renderer.enabled = false;
            powerUpPage3.renderer.enabled = true;
            powerUpPage4.renderer.enabled = false;

        }
        else if (storeItemDescription.text == "Hovery")
        {
            powerUpMagnet.renderer.enabled = false;
            powerUpDoubleCoin.renderer.enabled = false;
            powerUpSpeedBoost.renderer.enabled = false;
            powerUpHovery.renderer.enabled = true;

            powerUpPage1.renderer.enabled = false;
            powerUpPage2.renderer.enabled = false;
            powerUpPage3.renderer.enabled = false;
            powerUpPage4.renderer.enabled = true;

        }
        else
        {
            powerUpMagnet.renderer.enabled = false;
            powerUpDoubleCoin.renderer.enabled = false;
            powerUpSpeedBoost.renderer.enabled = false;
            powerUpHovery.renderer.enabled = false;

            powerUpPage1.renderer.enabled = false;
            powerUpPage2.renderer.enabled = false;
            powerUpPage3.renderer.enabled = false;
            powerUpPage4.renderer.enabled = false;
        }
        //--------------PANEL CENTER STORE PAGE CHARACTERS INFORMATION-------------------
        if (storeItemTitle.text == "Buddy Runner")
        {
            // Characters map to pages 1, 2 and 3 in the order Buddy Runner, Wonder Escaper, Hippy
            // Destroyer.
            characterPage1.renderer.enabled = true;
            characterPage2.renderer.enabled = false;
            characterPage3.renderer.enabled = false;
        }
        else if (storeItemTitle.text == "Wonder Escaper")
        {
            characterPage1.renderer.enabled = false;
            characterPage2.renderer.enabled = true;
            characterPage3.renderer.enabled = false;
        }
        else if (storeItemTitle.text == "Hippy Destroyer")
        {
            characterPage1.renderer.enabled = false;
            characterPage2.renderer.enabled = false;
            characterPage3.renderer.enabled = true;
        }
        else
        {
            characterPage1.renderer.enabled = false;
            characterPage2.renderer.enabled = false;
            characterPage3.renderer.enabled = false;
        }


        if (settingMenuAllowed == 1)
        {
            // Each flag below is re-applied every frame. Calling SetActive directly on these
            // objects from elsewhere would be undone on the next Update unless the flag is changed
            // too.
            settingMenu.SetActive(true);
        }
        else
        {
            settingMenu.SetActive(false);
        }
        if (shopGiftMenuAllowed == 1)
        {
            shopGiftMenu.SetActive(true);
        }
        else
        {
            shopGiftMenu.SetActive(false);
        }

        if (fullExitGameAllowed == 1)
        {
            fullExitGame.SetActive(true);
        }
        else
        {
            fullExitGame.SetActive(false);
        }
        //--------------------------------------------------------

        if (upgradeButtonLoginAllowed == 1)
        {
            // Only the renderer is switched, so a hidden login button's GameObject stays active.
            upgradeButtonLogin.renderer.enabled = true;
        }
        else
        {
            upgradeButtonLogin.renderer.enabled = false;
        }
        if (statsAchievementButtonLoginAllowed == 1)
        {
            statsAchievementButtonLogin.renderer.enabled = true;
        }
        else
        {
            statsAchievementButtonLogin.renderer.enabled = false;
        }
        if (shopGiftButtonLoginAllowed == 1)
        {
            shopGiftButtonLogin.renderer.enabled = true;
        }
        else
        {
            shopGiftButtonLogin.renderer.enabled = false;
        }
        if (missionListButtonLoginAllowed == 1)
        {
            missionListButtonLogin.renderer.enabled = true;
        }
        else
        {
            missionListButtonLogin.renderer.enabled = false;
        }
        if (settingButtonLoginAllowed == 1)
        {
            // The special directional light and TapToStart follow the settings button, so
            // startGameStatus(true) turns off both effects when play starts.
            settingButtonLogin.renderer.enabled = true;
            //game effects
            DirectionallightMenuSpecial.SetActive(true);
            TapToStart.SetActive(true);
        }
        else
        {
            settingButtonLogin.renderer.enabled = false;
            //game effects
            DirectionallightMenuSpecial.SetActive(false);
            TapToStart.SetActive(false);
        }
        if (StorePanelRightAllowed == 1)
        {
            StorePanelRight.SetActive(true);
        }
        else
        {
            StorePanelRight.SetActive(false);
        }

        //------------login-collider-panel-screen-------

        if (startButtonLoginAllowed == 1)
        {
            // Collider flags decide whether the login buttons receive clicks, independent of
            // whether they are drawn.
            startButtonLogin.collider.enabled = true;

        }
        else
        {
            startButtonLogin.collider.enabled = false;
        }
        if (statsAchievementButtonLoginColliderAllowed == 1)
        {
            statsAchievementButtonLoginCollider.collider.enabled = true;

        }
        else
        {
            statsAchievementButtonLoginCollider.collider.enabled = false;
        }
        if (settingButtonLoginColliderAllowed == 1)
        {
            settingButtonLoginCollider.collider.enabled = true;

        }
        else
        {
            settingButtonLoginCollider.collider.enabled = false;
        }
        if (shopGiftButtonLoginColliderAllowed == 1)
        {
            shopGiftButtonLoginCollider.collider.enabled = true;

        }
        else
        {
            shopGiftButtonLoginCollider.collider.enabled = false;
        }
        if (shopStoreButtonLoginColliderAllowed == 1)
        {
            shopStoreButtonLoginCollider.collider.enabled = true;

            // The free gift hides only when all four PlayerPrefs keys equal 1. PlayerPrefs.GetInt
            // returns 0 for a missing key, so a fresh install shows the gift.
            if (PlayerPrefs.GetInt("DoneHighscorePart2") == 1 && PlayerPrefs.GetInt("pass10misions") == 1 && PlayerPrefs.GetInt("DoneLikeUsPart2") == 1 && PlayerPrefs.GetInt("InviteFriendscorePart2") == 1 )
            {
                freeGift.SetActive(false);
            }
            else
            {
                freeGift.SetActive(true);
            }

        }
        else
        {
            shopStoreButtonLoginCollider.collider.enabled = false;
            // With the store collider off, for example after panelStatus(true) or
            // startGameStatus(true), the gift is hidden regardless of the saved keys.
            freeGift.SetActive(false);
        }
        if (missionListButtonLoginColliderAllowed == 1)
        {
            missionListButtonLoginCollider.collider.enabled = true;

        }
        else
        {
            missionListButtonLoginCollider.collider.enabled = false;
        }
        if (MissionBypassPanelAllowed == 1)
        {
            MissionBypassPanel.SetActive(true);
        }
        else
        {
            MissionBypassPanel.SetActive(false);
        }
        if (StorePanelBottomAllowed == 1)
        {
            StorePanelBottom.SetActive(true);
        }
        else
        {
            StorePanelBottom.SetActive(false);
        }
        if (skillAccumulationBarAllowed == 1)
        {
            skillAccumulationBar.SetActive(true);
        }
        else
        {
            skillAccumulationBar.SetActive(false);
        }

        //--------------------Background-score-panel-start-game--------------------
        scoreCount.text = DataManager.instance.GetScore().ToString("f0");
        // Adds the "x" prefix, so a saved multiplier of 3 displays as "x3".
        multiplierCount.text = "x" + PlayerPrefs.GetFloat("multiplierSaved").ToString("f0");
        pizzaCount.text = DataManager.instance.GetLevelCoins(true).ToString("f0");
        candyCount.text = DataManager.instance.GetLevelCoins(false).ToString("f0");

        // The revive cost and the candy available are refreshed every frame even while their
        // GUIText components are disabled.
        reviveCandyRequired.text = DataManager.instance.GetReviveCost().ToString("f0");
        // Available candy is the stored total plus the candy collected this run; for example, 120
        // stored and 35 collected shows "155".
        reviveCandyAvailable.text = (DataManager.instance.GetTotalCoins(false) + DataManager.instance.GetLevelCoins(false)).ToString("f0");


        if (DataManager.instance.GetScore() >= 1000000)
        {
            // The background is picked by the score's digit count: 7 gives scoreBG[1], 42 gives
            // [2], 4321 gives [4], and 100000 or more gives [6]. GetScore is called again for each
            // comparison.
            scoreSprite.sprite = scoreBG[6];
        }
        else if (DataManager.instance.GetScore() >= 100000)
        {
            scoreSprite.sprite = scoreBG[6];
        }
        else if (DataManager.instance.GetScore() >= 10000)
        {
            scoreSprite.sprite = scoreBG[5];
        }
        else if (DataManager.instance.GetScore() >= 1000)
        {
            scoreSprite.sprite = scoreBG[4];
        }
        else if (DataManager.instance.GetScore() >= 100)
        {
            scoreSprite.sprite = scoreBG[3];
        }
        else if (DataManager.instance.GetScore() >= 10)
        {
            scoreSprite.sprite = scoreBG[2];
        }
        else if (DataManager.instance.GetScore() < 10)
        {
            scoreSprite.sprite = scoreBG[1];
        }
        else
        {
            scoreSprite.sprite = scoreBG[6];
        }

        //---------------------------------Pizza-------------
        if (DataManager.instance.GetLevelCoins(true) >= 1000000)
        {
            // Pizza uses the same digit-count thresholds on GetLevelCoins(true); for example, 56
            // selects pizzaCandyBG[2].
            pizzaSprite.sprite = pizzaCandyBG[6];
        }
        else if (DataManager.instance.GetLevelCoins(true) >= 100000)
        {
            pizzaSprite.sprite = pizzaCandyBG[6];
        }
        else if (DataManager.instance.GetLevelCoins(true) >= 10000)
        {
            pizzaSprite.sprite = pizzaCandyBG[5];
        }
        else if (DataManager.instance.GetLevelCoins(true) >= 1000)
        {
            pizzaSprite.sprite = pizzaCandyBG[4];
        }
        else if (DataManager.instance.GetLevelCoins(true) >= 100)
        {
            pizzaSprite.sprite = pizzaCandyBG[3];
        }
        else if (DataManager.instance.GetLevelCoins(true) >= 10)
        {
            pizzaSprite.sprite = pizzaCandyBG[2];
        }
        else if (DataManager.instance.GetLevelCoins(true) < 10)
        {
            pizzaSprite.sprite = pizzaCandyBG[1];
        }
        else
        {
            scoreSprite.sprite = pizzaCandyBG[6];
        }
        //---------------------------------Candy-------------
        if (DataManager.instance.GetLevelCoins(false) >= 1000000)
        {
            // Candy applies the same thresholds to GetLevelCoins(false) and shares the
            // pizzaCandyBG sprite set.
            candySprite.sprite = pizzaCandyBG[6];
        }
        else if (DataManager.instance.GetLevelCoins(false) >= 100000)
        {
            candySprite.sprite = pizzaCandyBG[6];
        }
        else if (DataManager.instance.GetLevelCoins(false) >= 10000)
        {
            candySprite.sprite = pizzaCandyBG[5];
        }
        else if (DataManager.instance.GetLevelCoins(false) >= 1000)
        {
            candySprite.sprite = pizzaCandyBG[4];
        }
        else if (DataManager.instance.GetLevelCoins(false) >= 100)
        {
            candySprite.sprite = pizzaCandyBG[3];
        }
        else if (DataManager.instance.GetLevelCoins(false) >= 10)
        {
            candySprite.sprite = pizzaCandyBG[2];
        }
        else if (DataManager.instance.GetLevelCoins(false) < 10)
        {
            candySprite.sprite = pizzaCandyBG[1];
        }
        else
        {
            candySprite.sprite = pizzaCandyBG[6];
        }




        //-------tooners posotion

        if (TitleStoreUpgrade.processedText == "Buddy Runner")
        {
            // Unmatched titles hide all four tooners.
            tooner1.renderer.enabled = true;
            tooner2.renderer.enabled = false;
            tooner3_0.renderer.enabled = false;
            tooner3_1.renderer.enabled = false;
        }
        else if (TitleStoreUpgrade.processedText == "Wonder Escaper")
        {
            tooner1.renderer.enabled = false;
            tooner2.renderer.enabled = true;
            tooner3_0.renderer.enabled = false;
            tooner3_1.renderer.enabled = false;
        }
        else if (TitleStoreUpgrade.processedText == "Hippy Destroyer")
        {
            tooner1.renderer.enabled = false;
            tooner2.renderer.enabled = false;
            tooner3_0.renderer.enabled = true;
            tooner3_1.renderer.enabled = true;
        }
        else
        {
            tooner1.renderer.enabled = false;
            tooner2.renderer.enabled = false;
            tooner3_0.renderer.enabled = false;
            tooner3_1.renderer.enabled = false;
        }


        //------------store-for-store-functions.....

        if (storeLabelForMenuBar.processedText == "Power Ups")
        {
            // Exact text "Power Ups" activates characterItems_Group and deactivates
            // upgradeItems_Group. Any other text, including empty, does the reverse.
            upgradeItems_Group.SetActive(false);
            characterItems_Group.SetActive(true);
        }
        else
        {
            upgradeItems_Group.SetActive(true);
            characterItems_Group.SetActive(false);
        }

        if (descriptionForCharacterPowerUpsTextures.processedText == "Runner")
        {
            // "Runner" has no price branch. When it is not "Purchased", buyButton keeps the
            // collider state and pressingButton it had from the previous frame.
            characterVisible(true, false, false);

            if (coinPriceLabel.processedText == "Purchased")
            {
                buyButton.collider.enabled = false;
                characterBuyButton.sprite = purchaseSELECTED.sprite;
            }
            else
            {
            }
        }
        else if (descriptionForCharacterPowerUpsTextures.processedText == "Escaper")
        {
            characterVisible(false, true, false);
            if (coinPriceLabel.processedText == "Purchased")
            {
                buyButton.collider.enabled = false;
                characterBuyButton.sprite = purchaseSELECTED.sprite;
            }
            else
            {
                buyButton.collider.enabled = true;
                // An unowned "Escaper" re-enables the buy collider and shows the 5000 sprite with
                // its pressed variant. "Destroyer" does the same with the 10000 pair.
                characterBuyButton.sprite = purchase5000.sprite;
                buyButton.pressingButton = purchase5000Pressed;
            }
        }
        else if (descriptionForCharacterPowerUpsTextures.processedText == "Destroyer")
        {
            characterVisible(false, false, true);
            if (coinPriceLabel.processedText == "Purchased")
            {
                buyButton.collider.enabled = false;
                characterBuyButton.sprite = purchaseSELECTED.sprite;
            }
            else
            {
                buyButton.collider.enabled = true;
                characterBuyButton.sprite = purchase10000.sprite;
                buyButton.pressingButton = purchase10000Pressed;
            }
        }
      


        if (descriptionForCharacterPowerUpsTextures.processedText == "DoubleCoin")
        {
            if (coinPriceLabel.processedText == "1000")
            {
                // The price text selects the tier slot: "1000" is 0, "2500" is 1, "5000" is 2,
                // "15000" is 3 and "30000" is 4. For example, "5000" activates
                // doubleCoinVisibility[2] and copies the 5000 sprite. If the description matches
                // none of the four power-ups, every visibility array keeps its previous state.
                powerUpVisibleDoubleCoin(true, false, false, false, false, false);
                buyButton.pressingButton = upgradePrice1000Pressed;
                upgradeBuyButton.sprite = upgradePrice1000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "2500")
            {
                powerUpVisibleDoubleCoin(false, true, false, false, false, false);
                buyButton.pressingButton = upgradePrice2500Pressed;
                upgradeBuyButton.sprite = upgradePrice2500.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "5000")
            {
                powerUpVisibleDoubleCoin(false, false, true, false, false, false);
                buyButton.pressingButton = upgradePrice5000Pressed;
                upgradeBuyButton.sprite = upgradePrice5000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "15000")
            {
                powerUpVisibleDoubleCoin(false, false, false, true, false, false);
                buyButton.pressingButton = upgradePrice15000Pressed;
                upgradeBuyButton.sprite = upgradePrice15000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "30000")
            {
                powerUpVisibleDoubleCoin(false, false, false, false, true, false);
                buyButton.pressingButton = upgradePrice30000Pressed;
                upgradeBuyButton.sprite = upgradePrice30000.sprite;
                buyButton.collider.enabled = true;
            }
            else
            {
                // Any other price text, such as "Purchased" or an empty label, counts as fully
                // upgraded. Slot 5 shows, the FULL sprite is used and the buy collider is
                // disabled, while pressingButton keeps its last value.
                powerUpVisibleDoubleCoin(false, false, false, false, false, true);
                upgradeBuyButton.sprite = upgradePriceFULL.sprite;
                buyButton.collider.enabled = false;
            }

            // Hiding the other three arrays makes sure only the selected power-up's tier objects
            // stay visible.
            powerUpVisibleMagnet(false, false, false, false, false, false);
            powerUpVisibleSpeedBoost(false, false, false, false, false, false);
            powerUpVisibleHovery(false, false, false, false, false, false);
        }
        else if (descriptionForCharacterPowerUpsTextures.processedText == "Magnet")
        {
            if (coinPriceLabel.processedText == "1000")
            {
                powerUpVisibleMagnet(true, false, false, false, false, false);
                buyButton.pressingButton = upgradePrice1000Pressed;
                upgradeBuyButton.sprite = upgradePrice1000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "2500")
            {
                powerUpVisibleMagnet(false, true, false, false, false, false);
                buyButton.pressingButton = upgradePrice2500Pressed;
                upgradeBuyButton.sprite = upgradePrice2500.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "5000")
            {
                powerUpVisibleMagnet(false, false, true, false, false, false);
                buyButton.pressingButton = upgradePrice5000Pressed;
                upgradeBuyButton.sprite = upgradePrice5000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "15000")
            {
                powerUpVisibleMagnet(false, false, false, true, false, false);
                buyButton.pressingButton = upgradePrice15000Pressed;
                upgradeBuyButton.sprite = upgradePrice15000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "30000")
            {
                powerUpVisibleMagnet(false, false, false, false, true, false);
                buyButton.pressingButton = upgradePrice30000Pressed;
                upgradeBuyButton.sprite = upgradePrice30000.sprite;
                buyButton.collider.enabled = true;
            }
            else
            {
                powerUpVisibleMagnet(false, false, false, false, false, true);
                upgradeBuyButton.sprite = upgradePriceFULL.sprite;
                buyButton.collider.enabled = false;
            }

            powerUpVisibleDoubleCoin(false, false, false, false, false, false);
            powerUpVisibleSpeedBoost(false, false, false, false, false, false);
            powerUpVisibleHovery(false, false, false, false, false, false);
        }
        else if (descriptionForCharacterPowerUpsTextures.processedText == "SpeedBoost")
        {
            if (coinPriceLabel.processedText == "1000")
            {
                powerUpVisibleSpeedBoost(true, false, false, false, false, false);
                buyButton.pressingButton = upgradePrice1000Pressed;
                upgradeBuyButton.sprite = upgradePrice1000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "2500")
            {
                powerUpVisibleSpeedBoost(false, true, false, false, false, false);
                buyButton.pressingButton = upgradePrice2500Pressed;
                upgradeBuyButton.sprite = upgradePrice2500.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "5000")
            {
                powerUpVisibleSpeedBoost(false, false, true, false, false, false);
                buyButton.pressingButton = upgradePrice5000Pressed;
                upgradeBuyButton.sprite = upgradePrice5000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "15000")
            {
                powerUpVisibleSpeedBoost(false, false, false, true, false, false);
                buyButton.pressingButton = upgradePrice15000Pressed;
                upgradeBuyButton.sprite = upgradePrice15000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "30000")
            {
                powerUpVisibleSpeedBoost(false, false, false, false, true, false);
                buyButton.pressingButton = upgradePrice30000Pressed;
                upgradeBuyButton.sprite = upgradePrice30000.sprite;
                buyButton.collider.enabled = true;
            }
            else
            {
                powerUpVisibleSpeedBoost(false, false, false, false, false, true);
                upgradeBuyButton.sprite = upgradePriceFULL.sprite;
                buyButton.collider.enabled = false;
            }

            powerUpVisibleDoubleCoin(false,false, false, false, false, false);
            powerUpVisibleMagnet(false, false, false, false, false, false);
            powerUpVisibleHovery(false, false, false, false, false, false);
        }
        else if (descriptionForCharacterPowerUpsTextures.processedText == "Hovery")
        {
            if (coinPriceLabel.processedText == "1000")
            {
                powerUpVisibleHovery(true, false, false, false, false, false);
                buyButton.pressingButton = upgradePrice1000Pressed;
                upgradeBuyButton.sprite = upgradePrice1000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "2500")
            {
                powerUpVisibleHovery(false, true, false, false, false, false);
                buyButton.pressingButton = upgradePrice2500Pressed;
                upgradeBuyButton.sprite = upgradePrice2500.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "5000")
            {
                powerUpVisibleHovery(false, false, true, false, false, false);
                buyButton.pressingButton = upgradePrice5000Pressed;
                upgradeBuyButton.sprite = upgradePrice5000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "15000")
            {
                powerUpVisibleHovery(false, false, false, true, false, false);
                buyButton.pressingButton = upgradePrice15000Pressed;
                upgradeBuyButton.sprite = upgradePrice15000.sprite;
                buyButton.collider.enabled = true;
            }
            else if (coinPriceLabel.processedText == "30000")
            {
                powerUpVisibleHovery(false, false, false, false, true, false);
                buyButton.pressingButton = upgradePrice30000Pressed;
                upgradeBuyButton.sprite = upgradePrice30000.sprite;
                buyButton.collider.enabled = true;
            }
            else
            {
                powerUpVisibleHovery(false, false, false, false, false, true);
                upgradeBuyButton.sprite = upgradePriceFULL.sprite;
                buyButton.collider.enabled = false;
            }

            powerUpVisibleDoubleCoin(false, false, false, false, false, false);
            powerUpVisibleMagnet(false, false, false, false, false, false);
            powerUpVisibleSpeedBoost(false, false, false, false, false, false);
        }

        //-----------------sounds menu ---------------------------
        if (InfiniteRunner.Game.AudioManager.instance.soundFXSwitch == false)
        {
            // A false soundFXSwitch shows the "on" text. A true switch shows the "off" text plus
            // the ban overlay.
            textSoundFXOn.SetActive(true);
            textSoundFXOff.SetActive(false);
            soundFXBan.SetActive(false);
        }
        else if (InfiniteRunner.Game.AudioManager.instance.soundFXSwitch == true)
        {
            textSoundFXOn.SetActive(false);
            textSoundFXOff.SetActive(true);
            soundFXBan.SetActive(true);
        }

        if (InfiniteRunner.Game.AudioManager.instance.musicSwitch == false)
        {
            // The music switch uses the same mapping: false shows the "on" text, and true shows
            // the "off" text with musicBan.
            textMusicOn.SetActive(true);
            textMusicOff.SetActive(false);
            musicBan.SetActive(false);
        }
        else if (InfiniteRunner.Game.AudioManager.instance.musicSwitch == true)
        {
            textMusicOn.SetActive(false);
            textMusicOff.SetActive(true);
            musicBan.SetActive(true);
        }
    }

    /// <summary>
    /// Each argument sets the active state of one character preview. Update passes exactly one
    /// true.
    /// </summary>
    public void characterVisible(bool character1, bool character2, bool character3)
    {
        RunnerVisibility.SetActive(character1);
        EscaperrVisibility.SetActive(character2);
        DestroyerrVisibility.SetActive(character3);

    }

    /// <summary>
    /// Sets element 0 to 5 from the six arguments in order. The array must hold at least six
    /// objects, or an IndexOutOfRangeException is thrown.
    /// </summary>
    public void powerUpVisibleDoubleCoin(bool doubleCoin1, bool doubleCoin2, bool doubleCoin3, bool doubleCoin4, bool doubleCoin5, bool doubleCoin6)
    {
        doubleCoinVisibility[0].SetActive(doubleCoin1);
        doubleCoinVisibility[1].SetActive(doubleCoin2);
        doubleCoinVisibility[2].SetActive(doubleCoin3);
        doubleCoinVisibility[3].SetActive(doubleCoin4);
        doubleCoinVisibility[4].SetActive(doubleCoin5);
        doubleCoinVisibility[5].SetActive(doubleCoin6);
    }

    /// <summary>
    /// Same pattern as powerUpVisibleDoubleCoin, applied to magnetVisibility.
    /// </summary>
    public void powerUpVisibleMagnet(bool magnet1, bool magnet2, bool magnet3, bool magnet4, bool magnet5, bool magnet6)
    {
        magnetVisibility[0].SetActive(magnet1);
        magnetVisibility[1].SetActive(magnet2);
        magnetVisibility[2].SetActive(magnet3);
        magnetVisibility[3].SetActive(magnet4);
        magnetVisibility[4].SetActive(magnet5);
        magnetVisibility[5].SetActive(magnet6);

    }

    /// <summary>
    /// Same pattern, applied to SpeedBoostVisibility.
    /// </summary>
    public void powerUpVisibleSpeedBoost(bool SpeedBoost1, bool SpeedBoost2, bool SpeedBoost3, bool SpeedBoost4, bool SpeedBoost5, bool SpeedBoost6)
    {
        SpeedBoostVisibility[0].SetActive(SpeedBoost1);
        SpeedBoostVisibility[1].SetActive(SpeedBoost2);
        SpeedBoostVisibility[2].SetActive(SpeedBoost3);
        SpeedBoostVisibility[3].SetActive(SpeedBoost4);
        SpeedBoostVisibility[4].SetActive(SpeedBoost5);
        SpeedBoostVisibility[5].SetActive(SpeedBoost6);

    }

    /// <summary>
    /// Same pattern, applied to HoveryVisibility.
    /// </summary>
    public void powerUpVisibleHovery(bool hovery1, bool hovery2, bool hovery3, bool hovery4, bool hovery5, bool hovery6)
    {
        HoveryVisibility[0].SetActive(hovery1);
        HoveryVisibility[1].SetActive(hovery2);
        HoveryVisibility[2].SetActive(hovery3);
        HoveryVisibility[3].SetActive(hovery4);
        HoveryVisibility[4].SetActive(hovery5);
        HoveryVisibility[5].SetActive(hovery6);
    }


    /// <summary>
    /// Toggles a modal state over the login screen, used by the Escape handler. With true the five
    /// buttons stay drawn but are tinted, and everything clickable is disabled. With false the
    /// white tint and clicks come back, and the setting menu, gift menu and skill bar close.
    /// fullExitGameAllowed is left untouched either way.
    /// </summary>
    public void panelStatus(bool status)
    {
        if (status)
        {
            // Multiplying by 0.2 darkens each button to a fifth of its brightness while keeping it
            // opaque. Accessing renderer.material gives each button its own material instance for
            // the tint.
            upgradeButtonLogin.renderer.material.color = new Color(0.2f, 0.2f, 0.2f, 1f);
            statsAchievementButtonLogin.renderer.material.color = new Color(0.2f, 0.2f, 0.2f, 1f);
            shopGiftButtonLogin.renderer.material.color = new Color(0.2f, 0.2f, 0.2f, 1f);
            missionListButtonLogin.renderer.material.color = new Color(0.2f, 0.2f, 0.2f, 1f);
            settingButtonLogin.renderer.material.color = new Color(0.2f, 0.2f, 0.2f, 1f);

            // Zeroing these flags takes effect on the next Update, which disables the colliders.
            // It also blocks further Escape presses.
            startButtonLoginAllowed = 0;

            statsAchievementButtonLoginColliderAllowed = 0;
            shopStoreButtonLoginColliderAllowed = 0;
            missionListButtonLoginColliderAllowed = 0;
            settingButtonLoginColliderAllowed = 0;
            shopGiftButtonLoginColliderAllowed = 0;

            menuVideoCandyGift.SetActive(false);
            leaderboardButton.SetActive(false);

        }
        else
        {
            upgradeButtonLogin.renderer.material.color = Color.white;
            statsAchievementButtonLogin.renderer.material.color = Color.white;
            shopGiftButtonLogin.renderer.material.color = Color.white;
            missionListButtonLogin.renderer.material.color = Color.white;
            settingButtonLogin.renderer.material.color = Color.white;

            startButtonLoginAllowed = 1;

            statsAchievementButtonLoginColliderAllowed = 1;
            shopStoreButtonLoginColliderAllowed = 1;
            missionListButtonLoginColliderAllowed = 1;
            settingButtonLoginColliderAllowed = 1;
            shopGiftButtonLoginColliderAllowed = 1;


            // Closing these overlays here means that returning from the modal state always lands
            // on a bare login screen.
            settingMenuAllowed = 0;
            shopGiftMenuAllowed = 0;
            skillAccumulationBarAllowed = 0;

     
            menuVideoCandyGift.SetActive(true);
            leaderboardButton.SetActive(true);
        }
    }

    /// <summary>
    /// With true, the login UI is prepared for play: button renderers and colliders are flagged off
    /// and the skill bar is shown. False restores the login screen. Unlike panelStatus, this method
    /// does not change the button material colours.
    /// </summary>
    public void startGameStatus(bool playGame)
    {
        if (playGame)
        {
            startButtonLoginAllowed = 0;
            upgradeButtonLoginAllowed = 0;
            statsAchievementButtonLoginAllowed = 0;
            shopGiftButtonLoginAllowed = 0;
            missionListButtonLoginAllowed = 0;
            settingButtonLoginAllowed = 0;

            statsAchievementButtonLoginColliderAllowed = 0;
            shopStoreButtonLoginColliderAllowed = 0;
            missionListButtonLoginColliderAllowed = 0;
            settingButtonLoginColliderAllowed = 0;
            shopGiftButtonLoginColliderAllowed = 0;

            // The skill bar appears only during play. startSkillNow later trades it for the skill
            // button.
            skillAccumulationBarAllowed = 1;

            menuVideoCandyGift.SetActive(false);
            leaderboardButton.SetActive(false);

        }
        else
        {
            startButtonLoginAllowed = 1;
            upgradeButtonLoginAllowed = 1;
            statsAchievementButtonLoginAllowed = 1;
            shopGiftButtonLoginAllowed = 1;
            missionListButtonLoginAllowed = 1;
            settingButtonLoginAllowed = 1;

            statsAchievementButtonLoginColliderAllowed = 1;
            shopStoreButtonLoginColliderAllowed = 1;
            missionListButtonLoginColliderAllowed = 1;
            settingButtonLoginColliderAllowed = 1;
            shopGiftButtonLoginColliderAllowed = 1;

            skillAccumulationBarAllowed = 0;

            menuVideoCandyGift.SetActive(true);
            leaderboardButton.SetActive(true);
        }
    }


    /// <summary>
    /// With true, the skill button replaces the accumulation bar, but only while
    /// startedSkillprogress is 0. With false, the button is hidden, the bar returns and progress is
    /// reset to 0 so the next true can show the button again.
    /// </summary>
    public void startSkillNow(bool activeSkill)
    {
        if (activeSkill)
        {
            if (startedSkillprogress == 0)
            {
                startSkillButtonCollider.SetActive(true);
                skillAccumulationBarAllowed = 0;
            }

        }
        else
        {
            startSkillButtonCollider.SetActive(false);
            skillAccumulationBarAllowed = 1;
            startedSkillprogress = 0;
        }
    }
    /// <summary>
    /// Hides the skill button and sets progress to 1. Later startSkillNow(true) calls are ignored
    /// until startSkillNow(false) resets it.
    /// </summary>
    public void disablestartSkillButton()
    {
        startSkillButtonCollider.SetActive(false);
        startedSkillprogress = 1;
    }



}
