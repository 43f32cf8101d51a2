using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

/// <summary>
/// The game's scene, built in code the way the engine would load it from the scene file: an
/// object for each manager and script, and blank placeholders for the art.
/// </summary>
public static class Scene
{
	public static GameObject root;
	/// <summary>
	/// One button for each ClickType, with its receiver.
	/// </summary>
	public static Dictionary<ClickType, GameObject> buttons;

	public static void Build()
	{
		root = new GameObject("Scene");
		// Nothing wakes until the scene is whole, as when the engine loads it.
		root.SetActive(false);

		Camera cam = Add<Camera>("Main Camera");
		cam.tag = "MainCamera";

		GameManager game = Add<GameManager>("GameManager");
		Add<DataManager>("DataManager");
		GUIManager gui = Add<GUIManager>("GUIManager");
		Add<AudioManager>("AudioManager");
		PowerUpManager powerUps = Add<PowerUpManager>("PowerUpManager");
		powerUps.gameObject.AddComponent<AudioSource>();
		MissionManager missions = Add<MissionManager>("MissionManager");
		Add<TimerManager>("TimerManager");
		SpriteMgr sprites = Add<SpriteMgr>("SpriteMgr");
		Add<TextMgr>("TextMgr");
		HighscoreAnim highscore = Add<HighscoreAnim>("HighscoreAnim");
		highscore.gameObject.AddComponent<AudioSource>();
		// The celebration starts hidden; HighscoreAnim shows it when a run beats the best.
		highscore.gameObject.AddComponent<SpriteRenderer>().enabled = false;
		Add<SocialMgr>("SocialMgr");
		Add<AdcolonyMgr>("AdcolonyMgr");
		Add<NotificationsExample>("NotificationsExample");
		Add<ParticlesMove>("RunParticles");
		ShopMgr shop = Add<ShopMgr>("ShopMgr");
		Scroll scroll = Add<Scroll>("Scroll");

		PlayerController player = Add<PlayerController>("Player");
		player.tag = "Player";
		player.gameObject.AddComponent<BoxCollider>();
		player.gameObject.AddComponent<PlayerAnimation>();
		ProjectileManager skills = player.gameObject.AddComponent<ProjectileManager>();
		player.gameObject.AddComponent<AudioSource>();
		// Skill one's machine guns and their bullet.
		Child(player.gameObject, "HoverSkillOne", false).AddComponent<HoverSkillOne>();
		GameObject bullet = Child(player.gameObject, "MachineGunBullet");
		bullet.AddComponent<Animation>();
		bullet.AddComponent<MachineGunBUllet>();

		// The revive prompt, shown over the run, and its two pizza-pack menus, which GameManager
		// and SpriteMgr both show.
		gui.inGamePanel = Child(gui.gameObject, "inGamePanel");
		sprites.revivePanel = Child(gui.inGamePanel, "revivePanel");
		sprites.revivePanel.SetActive(false);
		game.reviveOverallMenu = Child(sprites.revivePanel, "reviveOverallMenu");
		game.customShopMenuforRevive = Child(sprites.revivePanel, "customShopMenuforRevive");
		game.customPurchaseMoreRevive = Child(sprites.revivePanel, "customPurchaseMoreRevive");
		GameObject storeStage = Child(root, "StoreStage");
		game.storeObjects = new GameObject[] { storeStage };
		sprites.StorePanelBottom = Child(sprites.gameObject, "StorePanelBottom");
		game.upgradeStoreOverallMenu = Child(sprites.StorePanelBottom, "upgradeStoreOverallMenu");
		game.customShopMenuforUpgradeStore = Child(sprites.StorePanelBottom, "customShopMenuforUpgradeStore");
		game.customPurchaseMoreUpgradeStore = Child(sprites.StorePanelBottom, "customPurchaseMoreUpgradeStore");
		sprites.MissionBypassPanel = Child(sprites.gameObject, "MissionBypassPanel");
		scroll.missionBypassOverallMenu = Child(sprites.MissionBypassPanel, "missionBypassOverallMenu");
		scroll.customPurchaseMoreMissionBypase = Child(sprites.MissionBypassPanel, "customPurchaseMoreMissionBypase");
		scroll.customShopMenuforMissionBypass = Child(sprites.MissionBypassPanel, "customShopMenuforMissionBypass");
		sprites.shopGiftMenu = Child(sprites.gameObject, "shopGiftMenu");
		shop.shopMenuBar1Panel = Child(sprites.shopGiftMenu, "shopMenuBar1Panel");
		shop.shopMenuBar2Panel = Child(sprites.shopGiftMenu, "shopMenuBar2Panel");

		// The store's labels, which GUIManager writes and SpriteMgr reads.
		sprites.storeMenuTitle = gui.storeMenuTitle = Label(storeStage, "storeMenuTitle");
		sprites.storeLabelForMenuBar = gui.storeLabelForMenuBar = Label(storeStage, "storeLabelForMenuBar");
		sprites.storeItemTitle = sprites.TitleStoreUpgrade = gui.storeItemTitle = Label(storeStage, "storeItemTitle");
		sprites.storeItemDescription = sprites.descriptionForCharacterPowerUpsTextures = gui.storeItemDescription = Label(storeStage, "storeItemDescription");
		sprites.coinPriceLabel = gui.coinPriceLabel = Label(storeStage, "coinPriceLabel");

		buttons = new Dictionary<ClickType, GameObject>();
		GameObject buttonsRoot = Child(root, "Buttons", false);
		foreach (ClickType clickType in Enum.GetValues(typeof(ClickType)))
		{
			// The free-candy offer and the skill button are buttons of their own (below).
			if (clickType == ClickType.FreeCandyMenuVideo || clickType == ClickType.StartSkillButton) continue;
			buttons[clickType] = Child(buttonsRoot, clickType.ToString());
			buttons[clickType].AddComponent<GUIClickEventReceiver>().clickType = clickType;
		}

		// The in-run goal panel: its animation ends with the AnimationComplete event.
		gui.inGameMissionCompletePanel = Child(gui.gameObject, "inGameMissionCompletePanel");
		gui.inGameMissionCompletePanel.AddComponent<Animation>();
		gui.inGameMissionCompletePanel.AddComponent<AnimationEvent>();
		missions.completedMissionPopUp = Child(gui.inGameMissionCompletePanel, "completedMissionPopUp").GetComponent<SpriteRenderer>();
		missions.completedMissionPopUpTexture = Blanks<Sprite>(71);

		// A preview for each of the store's 7 items, hidden until the store shows it.
		gui.storeItemPreviews = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			gui.storeItemPreviews[i] = Child(gui.gameObject, "storeItemPreview" + i);
			gui.storeItemPreviews[i].SetActive(false);
		}

		foreach (Component c in root.GetComponentsInChildren<MonoBehaviour>(true)) Fill(c);

		// The free-candy offer, the skill button and the crash pulse sit on objects that the
		// managers name.
		sprites.menuVideoCandyGift.AddComponent<Animator>();
		sprites.menuVideoCandyGift.AddComponent<freeCandyMenuMgrPersonal>();
		sprites.menuVideoCandyGift.AddComponent<GUIClickEventReceiver>().clickType = ClickType.FreeCandyMenuVideo;
		buttons[ClickType.FreeCandyMenuVideo] = sprites.menuVideoCandyGift;
		sprites.startSkillButtonCollider.AddComponent<GUIClickEventReceiver>().clickType = ClickType.StartSkillButton;
		buttons[ClickType.StartSkillButton] = sprites.startSkillButtonCollider;
		player.OnePlusLifeCollider.AddComponent<OnePlusLifeColliderAnim>();

		// The hovery's shields and the skills' smashers, which the obstacles break on.
		player.OnePlusLifeCollider.tag = "PlusOneLife";
		player.OnePlusLifeColliderSlider.tag = "PlusOneLife";
		player.OnePlusLifeColliderSlider.collider.enabled = false;
		skills.skillOneSmasherCollider.tag = "skillOneSmashCollider";
		skills.skillTwoSmasherCollider.tag = "skillTwoSmashCollider";
		skills.skillThreeSmasherCollider.tag = "skillThreeSmashCollider";
		skills.skillThreeSmasherCollider.collider.enabled = false;

		// What the scene file holds hidden.
		foreach (GameObject hidden in new GameObject[] { game.panelPause, scroll.customPurchaseMoreMissionBypase, scroll.customShopMenuforMissionBypass,
			powerUps.coinMagnetCircleBar, powerUps.doubleCoinCircleBar, powerUps.speedBoostCircleBar, powerUps.hoveryCircleBar,
			player.magnetHolder, player.coinMagnetTrigger, player.hoveryVehicle, player.slideParticles, player.powerUpParticlesOne,
			player.powerUpParticlesTwo, player.powerUpParticlesThree, player.powerUpParticlesFour, player.powerUpParticlesFive,
			skills.skillOneSmasherCollider, skills.skillTwoSmasherCollider })
		{
			hidden.SetActive(false);
		}

		root.SetActive(true);
	}

	/// <summary>
	/// The host's tap on a button.
	/// </summary>
	public static void Tap(ClickType clickType)
	{
		// The touch reaches only a shown button whose collider is on.
		GameObject button = buttons[clickType];
		if (button.activeInHierarchy && button.collider.enabled)
		{
			button.SendMessage("OnClick");
		}
	}

	/// <summary>
	/// The host's hit: the runner runs into a thing with this tag (an obstacle, a pickup).
	/// </summary>
	public static GameObject Touch(string tag)
	{
		GameObject thing = new GameObject(tag);
		thing.tag = tag;
		PlayerController.instance.SendMessage("OnTriggerEnter", thing.AddComponent<BoxCollider>());
		return thing;
	}

	static UILabel Label(GameObject parent, string name)
	{
		return Child(parent, name, false).AddComponent<UILabel>();
	}

	public static T Add<T>(string name) where T : Component
	{
		return Child(root, name, false).AddComponent<T>();
	}

	/// <summary>
	/// A new object under the parent; a placeholder also gets a blank sprite and a collider.
	/// </summary>
	public static GameObject Child(GameObject parent, string name, bool placeholder = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		if (placeholder)
		{
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<BoxCollider>();
		}
		return go;
	}

	/// <summary>
	/// Sets every unset public object field of the script to a blank placeholder under it.
	/// </summary>
	public static void Fill(Component script)
	{
		if (script.GetType().Assembly == typeof(GameObject).Assembly) return;
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue(script);
			if (value is UnityEngine.Object && (UnityEngine.Object)value) continue;
			if (value is Array && ((Array)value).Length > 0) continue;
			Type type = field.FieldType;
			if (type.IsArray)
			{
				Array blanks = Array.CreateInstance(type.GetElementType(), 8);
				for (int i = 0; i < blanks.Length; i++) blanks.SetValue(Blank(type.GetElementType(), script.gameObject, field.Name + i), i);
				field.SetValue(script, blanks);
			}
			else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
			{
				field.SetValue(script, Blank(type, script.gameObject, field.Name));
			}
		}
	}

	static object Blank(Type type, GameObject owner, string name)
	{
		if (type == typeof(GameObject)) return Child(owner, name);
		if (type == typeof(Transform)) return Child(owner, name).transform;
		if (typeof(Component).IsAssignableFrom(type))
		{
			GameObject go = Child(owner, name, false);
			Component c = go.AddComponent(type);
			if (c is SpriteRenderer) ((SpriteRenderer)c).sprite = new Sprite { name = name };
			if (go.GetComponent<Renderer>() == null) go.AddComponent<SpriteRenderer>();
			if (go.GetComponent<Collider>() == null) go.AddComponent<BoxCollider>();
			return c;
		}
		if (type == typeof(Texture)) return new Texture2D(1, 1);
		if (type == typeof(Material)) return new Material((Shader)null);
		UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(type);
		blank.name = name;
		return blank;
	}

	static T[] Blanks<T>(int count) where T : new()
	{
		T[] blanks = new T[count];
		for (int i = 0; i < count; i++) blanks[i] = new T();
		return blanks;
	}
}
