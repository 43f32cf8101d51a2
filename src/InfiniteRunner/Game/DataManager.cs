using UnityEngine;
using InfiniteRunner.Player;

namespace InfiniteRunner.Game
{
	/// <summary>
	/// The run's numbers, and the saved ones in PlayerPrefs. "Coins" holds the pizzas and
	/// "SecondaryCoins" the candies.
	/// </summary>
	public class DataManager : MonoBehaviour
	{
		public static DataManager instance;
		public static int skillBarReload;

		/// <summary>
		/// The revives bought in this run; the next one costs one candy more than the last.
		/// </summary>
		public int reviveTotalLevel;

		// This run's counters, from zero at each start.
		private int levelCoins;
		private int levelSecondaryCoins;
		private int jumpCount;
		private int slideCount;
		private float runStartZ;

		public void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// Called by GameManager.StartGame: the counters start from zero where the player stands.
		/// </summary>
		public void StartRun()
		{
			levelCoins = 0;
			levelSecondaryCoins = 0;
			jumpCount = 0;
			slideCount = 0;
			reviveTotalLevel = 0;
			PowerUpManager.powerUpPickupCount = 0;
			PlayerPrefs.SetInt("levelMagnetCount", 0);
			runStartZ = PlayerController.instance.transform.position.z;
		}

		public int GetDistance()
		{
			return (int)(PlayerController.instance.transform.position.z - runStartZ);
		}

		public int GetScore()
		{
			return (int)(GetDistance() * MissionManager.instance.GetScoreMultiplier());
		}

		// true for pizzas, false for candies.
		public int GetLevelCoins(bool primary)
		{
			return primary ? levelCoins : levelSecondaryCoins;
		}

		/// <summary>
		/// A pizza (true) or a candy (false) picked up; pizzas count twice while Double Coin runs.
		/// </summary>
		public void AddToCoins(bool primary)
		{
			if (!primary)
			{
				levelSecondaryCoins++;
			}
			else
			{
				levelCoins += PowerUpManager.instance.doubleCoinCircleBar.activeSelf ? 2 : 1;
			}
		}

		public void AddToJumpCount()
		{
			jumpCount++;
		}

		public void AddToSlideCount()
		{
			slideCount++;
		}

		public int GetJumpCount()
		{
			return jumpCount;
		}

		public int GetSlideCount()
		{
			return slideCount;
		}

		public int reviveTotalTimes()
		{
			return reviveTotalLevel;
		}

		// 1 candy for the first revive of a run, 2 for the second, and so on.
		public int GetReviveCost()
		{
			return reviveTotalLevel + 1;
		}

		/// <summary>
		/// Pays candies out of this run's first, then out of the saved ones.
		/// </summary>
		public void SpendSecondaryCoins(int amount)
		{
			int fromLevel = Mathf.Min(amount, levelSecondaryCoins);
			levelSecondaryCoins -= fromLevel;
			PlayerPrefs.SetInt("SecondaryCoins", GetTotalCoins(false) - (amount - fromLevel));
		}

		public int GetTotalCoins(bool primary)
		{
			return PlayerPrefs.GetInt(primary ? "Coins" : "SecondaryCoins");
		}

		public int GetHighScore()
		{
			return PlayerPrefs.GetInt("highScore");
		}

		public int getFarthestDistance()
		{
			return PlayerPrefs.GetInt("farthestDistance");
		}

		public int GetHighestlevelCoins()
		{
			return PlayerPrefs.GetInt("highestLevelCoins");
		}

		public int GetPlayCount()
		{
			return PlayerPrefs.GetInt("playCount");
		}

		public int GetJumpCountTotal()
		{
			return PlayerPrefs.GetInt("jumpCountTotal");
		}

		public int GetSlideCountTotal()
		{
			return PlayerPrefs.GetInt("slideCountTotal");
		}

		public int TotalLifetimePowerPickUp()
		{
			return PlayerPrefs.GetInt("lifeTimePowerPickUp");
		}

		public int TotalRevive()
		{
			return PlayerPrefs.GetInt("totalRevive");
		}

		/// <summary>
		/// The goals are checked first, against the saved totals plus this run; then the run is
		/// folded into the saved numbers.
		/// </summary>
		public void GameOver()
		{
			MissionManager.instance.GameOver();

			int score = GetScore();
			int distance = GetDistance();
			PlayerPrefs.SetInt("Coins", GetTotalCoins(true) + levelCoins);
			PlayerPrefs.SetInt("SecondaryCoins", GetTotalCoins(false) + levelSecondaryCoins);
			PlayerPrefs.SetInt("lifeTimeScore", PlayerPrefs.GetInt("lifeTimeScore") + score);
			PlayerPrefs.SetInt("lifeTimeDistance", PlayerPrefs.GetInt("lifeTimeDistance") + distance);
			PlayerPrefs.SetInt("lifeTimeCoins", PlayerPrefs.GetInt("lifeTimeCoins") + levelCoins);
			PlayerPrefs.SetInt("jumpCountTotal", GetJumpCountTotal() + jumpCount);
			PlayerPrefs.SetInt("slideCountTotal", GetSlideCountTotal() + slideCount);
			PlayerPrefs.SetInt("lifeTimePowerPickUp", TotalLifetimePowerPickUp() + PowerUpManager.powerUpPickupCount);
			PlayerPrefs.SetInt("highScore", Mathf.Max(GetHighScore(), score));
			PlayerPrefs.SetInt("farthestDistance", Mathf.Max(getFarthestDistance(), distance));
			PlayerPrefs.SetInt("highestLevelCoins", Mathf.Max(GetHighestlevelCoins(), levelCoins));
			PlayerPrefs.SetInt("playCount", GetPlayCount() + 1);
		}

		/// <summary>
		/// The goal's number as text; MissionManager parses it to pick the popup's sprite.
		/// </summary>
		public string GetMissionCompleteText(MissionType missionType)
		{
			return ((int)missionType).ToString();
		}
	}
}
