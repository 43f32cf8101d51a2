/*
 * Every frame, copies saved values from PlayerPrefs and DataManager.instance into the menu,
 * statistics, game-over and shop labels, rounding each number to no decimals and adding an "x" or
 * "m" where a label needs one. Data only flows one way, from storage to text, so nothing here
 * changes game state. The "Coins" and "multiplierSaved" keys are each shared by several labels.
 */
using UnityEngine;
using InfiniteRunner.Game;

public class TextMgr : MonoBehaviour {	
	public GUIText missionBypass_MultiplierValue;
	/// <summary>
	/// Read again from "multiplierSaved" each frame and reused for all three multiplier labels, so
	/// they always match.
	/// </summary>
	private float scoreMult;
	public GUIText missionBypass_CashAvailableValue;
	public GUIText statistics_MultiplierValue;
	public GUIText statistics_highestScoreValue;
	public GUIText statistics_mostPizzaValue;
	public GUIText statistics_farthestRunValue;	
	public GUIText statistics_totalDistanceValue;
	public GUIText statistics_totalPizzasValue;
	public GUIText statistics_totalGamesValue;
	public GUIText gameOver_MultiplierValue;
	public GUIText gameOver_levelScoreValue;
	public GUIText gameOver_levelPizzaValue;
	public GUIText gameOver_levelCandyValue;	
	public GUIText gameOver_levelDistanceValue;
	public GUIText store_CashAvailableValue;
	public GUIText shop_CashAvailableValue;
	public GUIText shopMenuFromMissionBypassMenu_CashAvailableValue;
	public GUIText shopMenuFromReviveMenu_CashAvailableValue;
	public GUIText shopMenuFromUpgradeStoreMenu_CashAvailableValue;

	AsyncOperation asyncOperation;
	float asyncerrr;
	
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Polling every frame keeps the labels current without any events. Every GUIText field must be
	/// assigned in the inspector, because a missing one throws on its assignment and the labels
	/// after it stop updating that frame.
	/// </summary>
	void Update(){
		scoreMult = PlayerPrefs.GetFloat("multiplierSaved");
		// "f0" rounds to a whole number, so a saved multiplier of 2.6 shows as "x3".
		missionBypass_MultiplierValue.text = "x" + scoreMult.ToString("f0");
		// On an int, "f0" gives the plain integer: 1500 coins shows as "1500", with no group
		// separators.
		missionBypass_CashAvailableValue.text = PlayerPrefs.GetInt("Coins").ToString("f0");

		DataManager.instance.GetTotalCoins(true).ToString("f0");

		statistics_MultiplierValue.text = "x" + scoreMult.ToString("f0");
		statistics_highestScoreValue.text = DataManager.instance.GetHighScore().ToString("f0");
		statistics_mostPizzaValue.text = DataManager.instance.GetHighestlevelCoins().ToString("f0");
		// Rounded to no decimals and then suffixed with "m", as the other distance labels are.
		statistics_farthestRunValue.text = DataManager.instance.getFarthestDistance().ToString("f0") + "m";		
		// Lifetime totals come straight from PlayerPrefs rather than DataManager; a key that was
		// never written reads as 0.
		statistics_totalDistanceValue.text = PlayerPrefs.GetInt("lifeTimeDistance").ToString("f0") + "m";
		statistics_totalPizzasValue.text = PlayerPrefs.GetInt("lifeTimeCoins").ToString("f0");
		statistics_totalGamesValue.text = DataManager.instance.GetPlayCount().ToString("f0");

		gameOver_MultiplierValue.text = "x" + scoreMult.ToString("f0");
		gameOver_levelScoreValue.text = DataManager.instance.GetScore().ToString("f0");
		// The boolean argument picks the counter: true feeds the pizza label here and false feeds
		// the candy label on the next line.
		gameOver_levelPizzaValue.text = DataManager.instance.GetLevelCoins(true).ToString("f0");
		gameOver_levelCandyValue.text = DataManager.instance.GetLevelCoins(false).ToString("f0");

		gameOver_levelDistanceValue.text = DataManager.instance.GetDistance().ToString("f0") + "m";

		// Each of the five cash labels reads "Coins" separately, so they all show the same
		// balance.
		store_CashAvailableValue.text = PlayerPrefs.GetInt("Coins").ToString("f0");
		shop_CashAvailableValue.text = PlayerPrefs.GetInt("Coins").ToString("f0");
		shopMenuFromMissionBypassMenu_CashAvailableValue.text = PlayerPrefs.GetInt("Coins").ToString("f0");
		shopMenuFromReviveMenu_CashAvailableValue.text = PlayerPrefs.GetInt("Coins").ToString("f0");
		shopMenuFromUpgradeStoreMenu_CashAvailableValue.text = PlayerPrefs.GetInt("Coins").ToString("f0");
	}
}
