using System.Collections;
using UnityEngine;

namespace InfiniteRunner.Game
{
	/// <summary>
	/// Shows one screen's panel at a time, and the in-run goal panel.
	/// </summary>
	public class GUIManager : MonoBehaviour
	{
		public static GUIManager instance;
		/// <summary>
		/// 1 while a power-up runs; cleared with the power-up bars.
		/// </summary>
		public static int powerUpinProgress;

		public GameObject mainMenuPanel;
		public GameObject inGamePanel;
		public GameObject endGamePanel;
		public GameObject missionsPanel;
		public GameObject statsPanel;
		public GameObject storePanel;

		/// <summary>
		/// Its animation ends with the AnimationComplete event, which hides it again.
		/// </summary>
		public GameObject inGameMissionCompletePanel;
		public GUIText inGameMissionCompleteText;

		// The store's labels, which SpriteMgr reads to show the matching logo, pages and prices.
		public UILabel storeMenuTitle;
		public UILabel storeLabelForMenuBar;
		public UILabel storeItemTitle;
		public UILabel storeItemDescription;
		public UILabel coinPriceLabel;
		/// <summary>
		/// A preview object for each item: Runner, Escaper, Destroyer, DoubleCoin, Magnet,
		/// SpeedBoost, Hovery.
		/// </summary>
		public GameObject[] storeItemPreviews;

		private static readonly string[] characterTitles = { "Buddy Runner", "Wonder Escaper", "Hippy Destroyer" };
		private static readonly string[] characterKeys = { "Runner", "Escaper", "Destroyer" };
		private static readonly int[] characterPrices = { 0, 5000, 10000 };
		private static readonly string[] powerUpTitles = { "Double Coin", "Coin Magnet", "Speed Boost", "Hovery" };
		/// <summary>
		/// The power-ups' keys, as the store keeps their levels and as their pickups are tagged.
		/// </summary>
		public static readonly string[] powerUpKeys = { "DoubleCoin", "Magnet", "SpeedBoost", "Hovery" };
		// The price of each next level; a power-up is full after the last.
		private static readonly int[] powerUpLevelPrices = { 1000, 2500, 5000, 15000, 30000 };

		private bool showingPowerUps;
		private int storeItem;

		public void Awake()
		{
			instance = this;
		}

		void Start()
		{
			inGameMissionCompletePanel.SetActive(false);
		}

		public void ShowGUI(GUIState state)
		{
			mainMenuPanel.SetActive(state == GUIState.MainMenu);
			inGamePanel.SetActive(state == GUIState.InGame);
			endGamePanel.SetActive(state == GUIState.EndGame);
			missionsPanel.SetActive(state == GUIState.Missions);
			statsPanel.SetActive(state == GUIState.Stats);
			storePanel.SetActive(state == GUIState.Store);
			if (state == GUIState.Store)
			{
				ShowStoreItem();
			}
		}

		public void ShowInGameMissionCompletePanel(string missionText)
		{
			inGameMissionCompleteText.text = missionText;
			inGameMissionCompletePanel.SetActive(true);
			inGameMissionCompletePanel.animation.Play("missionComplete");
		}

		public void RotateStoreItem(bool next)
		{
			RemoveStoreItemPreview();
			int count = showingPowerUps ? powerUpKeys.Length : characterKeys.Length;
			storeItem = (storeItem + (next ? 1 : count - 1)) % count;
			ShowStoreItem();
		}

		public void TogglePowerUpVisiblity()
		{
			RemoveStoreItemPreview();
			showingPowerUps = !showingPowerUps;
			storeItem = 0;
			ShowStoreItem();
		}

		/// <summary>
		/// Pays the price out of "Coins": a character is owned from then on, a power-up rises a
		/// level. Without enough coins the upgrade store turns to its "purchase more" menu.
		/// </summary>
		public void PurchaseStoreItem()
		{
			int price = StoreItemPrice();
			if (price <= 0)
			{
				return;
			}
			if (PlayerPrefs.GetInt("Coins") < price)
			{
				GameManager.instance.upgradeStoreOverallMenu.SetActive(false);
				GameManager.instance.customPurchaseMoreUpgradeStore.SetActive(true);
				return;
			}
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - price);
			string key = StoreItemKey();
			if (showingPowerUps)
			{
				PlayerPrefs.SetInt(key + "Level", PlayerPrefs.GetInt(key + "Level") + 1);
			}
			else
			{
				PlayerPrefs.SetInt(key + "Purchased", 1);
			}
			ShowStoreItem();
		}

		public void RemoveStoreItemPreview()
		{
			storeItemPreviews[StorePreviewIndex()].SetActive(false);
		}

		void ShowStoreItem()
		{
			string key = StoreItemKey();
			int price = StoreItemPrice();
			storeMenuTitle.text = showingPowerUps ? "Power Ups" : "Characters";
			storeLabelForMenuBar.text = showingPowerUps ? "Characters" : "Power Ups";
			storeItemTitle.text = showingPowerUps ? powerUpTitles[storeItem] : characterTitles[storeItem];
			storeItemDescription.text = key;
			if (price > 0)
			{
				coinPriceLabel.text = price.ToString();
			}
			else
			{
				coinPriceLabel.text = showingPowerUps ? "Full" : "Purchased";
			}
			storeItemPreviews[StorePreviewIndex()].SetActive(true);
		}

		string StoreItemKey()
		{
			return showingPowerUps ? powerUpKeys[storeItem] : characterKeys[storeItem];
		}

		int StorePreviewIndex()
		{
			return showingPowerUps ? characterKeys.Length + storeItem : storeItem;
		}

		// 0 once owned or full.
		int StoreItemPrice()
		{
			string key = StoreItemKey();
			if (showingPowerUps)
			{
				int level = PlayerPrefs.GetInt(key + "Level");
				return level < powerUpLevelPrices.Length ? powerUpLevelPrices[level] : 0;
			}
			return PlayerPrefs.GetInt(key + "Purchased") == 1 ? 0 : characterPrices[storeItem];
		}

		public IEnumerator InGameMissionPanelHidden()
		{
			inGameMissionCompletePanel.SetActive(false);
			yield break;
		}
	}
}
