using UnityEngine;
using InfiniteRunner.Player;

namespace InfiniteRunner.Game
{
	/// <summary>
	/// Starts, pauses, ends and drops runs, and holds the scene's menu objects that the buttons
	/// switch.
	/// </summary>
	public class GameManager : MonoBehaviour
	{
		public static GameManager instance;

		public delegate void GenericHandler();
		public event GenericHandler OnStartGame;
		public delegate void PauseHandler(bool paused);
		public event PauseHandler OnPauseGame;

		public GameObject pauseCollider;
		public GameObject panelPause;
		public GameObject pauseToRestartGame;
		public GameObject pauseToBackToMenu;
		public GameObject pauseClickTextureRevert;

		public GameObject reviveOverallMenu;
		public GameObject customShopMenuforRevive;
		public GameObject customPurchaseMoreRevive;

		public GameObject upgradeStoreOverallMenu;
		public GameObject customShopMenuforUpgradeStore;
		public GameObject customPurchaseMoreUpgradeStore;

		/// <summary>
		/// The store's objects in the scene, shown only while the store is open.
		/// </summary>
		public GameObject[] storeObjects;

		/// <summary>
		/// 1 while the player runs, 0 on the menus and after a crash.
		/// </summary>
		public int gameActive;
		public int gamePaused;

		public void Awake()
		{
			instance = this;
		}

		void Start()
		{
			ShowStore(false);
			GUIManager.instance.ShowGUI(GUIState.MainMenu);
		}

		public void StartGame(bool restart)
		{
			DataManager.instance.StartRun();
			gameActive = 1;
			gamePaused = 0;
			GUIManager.instance.ShowGUI(GUIState.InGame);
			if (OnStartGame != null)
			{
				OnStartGame();
			}
		}

		public void PauseGame(bool pause)
		{
			gamePaused = pause ? 1 : 0;
			if (OnPauseGame != null)
			{
				OnPauseGame(pause);
			}
		}

		/// <summary>
		/// The player crashed: the run stops and the revive prompt shows.
		/// </summary>
		public void GameOver()
		{
			gameActive = 0;
			SpriteMgr.instance.revivePanel.SetActive(true);
			reviveOverallMenu.SetActive(true);
			customShopMenuforRevive.SetActive(false);
			customPurchaseMoreRevive.SetActive(false);
		}

		/// <summary>
		/// The paid revive, or the revive menu's "purchase more" menu when the candies run short.
		/// </summary>
		public void TryRevive()
		{
			DataManager dataManager = DataManager.instance;
			int cost = dataManager.GetReviveCost();
			if (dataManager.GetTotalCoins(false) + dataManager.GetLevelCoins(false) >= cost)
			{
				dataManager.SpendSecondaryCoins(cost);
				dataManager.reviveTotalLevel++;
				PlayerPrefs.SetInt("totalRevive", dataManager.TotalRevive() + 1);
				SpriteMgr.instance.revivePanel.SetActive(false);
				PlayerController.instance.Revive();
				gameActive = 1;
			}
			else
			{
				reviveOverallMenu.SetActive(false);
				customPurchaseMoreRevive.SetActive(true);
			}
		}

		public void BackToMainMenu(bool restart)
		{
			gameActive = 0;
			gamePaused = 0;
			SpriteMgr.instance.revivePanel.SetActive(false);
			PlayerController.instance.ResetToStart();
			GUIManager.instance.ShowGUI(GUIState.MainMenu);
		}

		/// <summary>
		/// The pause panel's "menu": the run is dropped with nothing of it saved.
		/// </summary>
		public void BackToMainMenuSpecial(bool restart)
		{
			DropRun();
			BackToMainMenu(restart);
		}

		/// <summary>
		/// The pause panel's "restart": the run is dropped with nothing of it saved, and a new one
		/// starts.
		/// </summary>
		public void RestartGameSpecial(bool restart)
		{
			DropRun();
			PlayerController.instance.ResetToStart();
			StartGame(restart);
		}

		// A dropped run ends no goals: the run's pause listeners (MissionManager's) go, as its
		// GameOver would remove them.
		void DropRun()
		{
			gameActive = 0;
			gamePaused = 0;
			OnPauseGame = null;
			SpriteMgr.instance.revivePanel.SetActive(false);
		}

		public void ShowStore(bool show)
		{
			foreach (GameObject storeObject in storeObjects)
			{
				storeObject.SetActive(show);
			}
		}

		public void ToggleTutorial()
		{
			PlayerPrefs.SetInt("tutorialEnabled", PlayerPrefs.GetInt("tutorialEnabled", 1) == 1 ? 0 : 1);
		}
	}
}
