/*
 * Tracks 71 mission slots for a runner game and reports newly completed missions. It keeps each
 * mission's completion flag and a shared score multiplier in PlayerPrefs. Start loads the slot
 * assignments, the flags and the saved multiplier, and when instant notifications are on it hooks
 * StartGame to the game manager's start event. StartGame records the play count and runs a polling
 * coroutine that calls CheckForCompletedMissions on a fixed interval, showing a panel and a pop-up
 * sprite for each hit; pausing stops and restarts that coroutine, and GameOver runs one last check
 * and stops it. Each check rereads the flags and the multiplier from PlayerPrefs, marks at most
 * one mission complete, adds the increment to the multiplier and writes both back.
 */
using System.Collections;
using UnityEngine;

namespace InfiniteRunner.Game
{
/// <summary>
/// Other code reaches this component through the static instance field. Awake overwrites that
/// field, so if several MissionManagers are active, the last one whose Awake ran is the one in use.
/// </summary>
public class MissionManager : MonoBehaviour
{
	// EVENT HANDLER

	public delegate void MissionCompleteHandler(MissionType missionType);

	// MissionManager is an event sender that can notify subscribed listeners of any events that occur.
	// This is done by declaring an event using a custom defined event handler. 
	
	public event MissionCompleteHandler OnMissionComplete;

	/// <summary>
	/// Assigned in Awake and never cleared here, so it keeps pointing at the last MissionManager
	/// whose Awake ran, even after that object is gone.
	/// </summary>
	public static MissionManager instance;

	/// <summary>
	/// Amount added to the persisted multiplier for each completed mission. With the default 0.1, a
	/// saved multiplier of 1.0 becomes 1.3 after three completions.
	/// </summary>
	public float scoreMultiplierIncrement = 0.1f;
	/// <summary>
	/// When false, Start never subscribes StartGame, so no polling coroutine runs and missions are
	/// checked only when GameOver is called.
	/// </summary>
	public bool instantGUINotification = true;
	/// <summary>
	/// Seconds between in-game checks. Start reads it once to build the cached delay, so changing
	/// it afterwards does not alter that delay.
	/// </summary>
	public float instantGUINotificationUpdateInterval = 0.1f;
	/// <summary>
	/// Built once in Start and yielded on every pass of the polling loop. It stays null when
	/// instant notifications are off.
	/// </summary>
	private WaitForSeconds instantNotificationDelay;
	/// <summary>
	/// Maps a slot index to a mission type. Start sizes it to 71, and each slot holds the type
	/// saved under "Mission{i}" or, if nothing is saved, the type whose numeric value equals the
	/// slot index.
	/// </summary>
	private MissionType[] activeMissions;
	private float scoreMultiplier;
	private DataManager dataManager;
	private GUIManager guiManager;
	private int totalCoinsAvailable;
	/// <summary>
	/// Play count captured in StartGame; two mission conditions compare the current play count
	/// against it.
	/// </summary>
	private int prevTotalPLayCount;

	/// <summary>
	/// Renderer whose sprite is swapped to announce a mission completed during play.
	/// </summary>
	public SpriteRenderer completedMissionPopUp;
	/// <summary>
	/// Indexed by the mission-complete text parsed as an integer, so its length must cover every
	/// value that text can take.
	/// </summary>
	public Sprite[] completedMissionPopUpTexture;

	/// <summary>
	/// Each field mirrors the PlayerPrefs key "completed{N}Saved" and is reread from there before
	/// every check. A key that was never written reads as 0, so a fresh install starts with every
	/// mission open.
	/// </summary>
	private int completed0 = 0, completed1 = 0, completed2 = 0, completed3 = 0, completed4 = 0, completed5 = 0,
	        completed6 = 0, completed7 = 0, completed8 = 0, completed9 = 0, completed10 = 0, completed11 = 0,
	        completed12 = 0, completed13 = 0, completed14 = 0, completed15 = 0, completed16 = 0, completed17 = 0, 
			completed18 = 0, completed19 = 0, completed20 = 0, completed21 = 0, completed22 = 0, completed23 = 0, 
			completed24 = 0, completed25 = 0, completed26 = 0, completed27 = 0, completed28 = 0, completed29 = 0,
			completed30 = 0, completed31 = 0, completed32 = 0, completed33 = 0, completed34 = 0, completed35 = 0, 
			completed36 = 0, completed37 = 0, completed38 = 0, completed39 = 0, completed40 = 0, completed41 = 0, 
			completed42 = 0, completed43 = 0, completed44 = 0, completed45 = 0, completed46 = 0, completed47 = 0, 
			completed48 = 0, completed49 = 0, completed50 = 0, completed51 = 0, completed52 = 0, completed53 = 0,
			completed54 = 0, completed55 = 0, completed56 = 0, completed57 = 0, completed58 = 0, completed59 = 0, 
			completed60 = 0, completed61 = 0, completed62 = 0, completed63 = 0, completed64 = 0, completed65 = 0,
			completed66 = 0, completed67 = 0, completed68 = 0, completed69 = 0, completed70 = 0; //not completed = 0, completed = 1

	/// <summary>
	/// Unity runs Awake before Start for objects active at scene load, so instance is already set
	/// when other components look it up in their own Start.
	/// </summary>
	public void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	public void Start()
	{
		// DataManager.instance must already be set here, because every later mission check calls
		// through this reference.
		dataManager = DataManager.instance;
		// One slot per completion flag, completed0 through completed70.
		activeMissions = new MissionType[71];
		scoreMultiplier = 1f;

		for (int i = 0; i < activeMissions.Length; i++)
		{
			// -1 is returned for a missing key and is used just below to detect slots with no
			// saved assignment.
			activeMissions[i] = (MissionType)PlayerPrefs.GetInt(string.Format("Mission{0}", i), -1);
			if ((int)activeMissions[i] == -1)
			{
				// Falls back to the mission type whose numeric value equals the slot index, so
				// slot 5 gets (MissionType)5.
				activeMissions[i] = (MissionType)i;
			}

			scoreMultiplier += ((int)activeMissions[i] % 1) * scoreMultiplierIncrement;
		}

		// guiManager and instantNotificationDelay are assigned only inside this block. The polling
		// coroutine that uses them starts only from StartGame, which is subscribed only here.
		if (instantGUINotification)
		{
			guiManager = GUIManager.instance;
			instantNotificationDelay = new WaitForSeconds(instantGUINotificationUpdateInterval);
			GameManager.instance.OnStartGame += StartGame;
		}

		// Get saved mission values every time the game starts

		totalCoinsAvailable = PlayerPrefs.GetInt("Coins");

		// Reloads the persisted completion flags. PlayerPrefs.GetInt returns 0 for a key that was
		// never written, which CheckForCompletedMissions treats as not completed.
		completed0  = PlayerPrefs.GetInt("completed0Saved");
		completed1  = PlayerPrefs.GetInt("completed1Saved");
		completed2  = PlayerPrefs.GetInt("completed2Saved");
		completed3  = PlayerPrefs.GetInt("completed3Saved");
		completed4  = PlayerPrefs.GetInt("completed4Saved");
		completed5  = PlayerPrefs.GetInt("completed5Saved");
		completed6  = PlayerPrefs.GetInt("completed6Saved");
		completed7  = PlayerPrefs.GetInt("completed7Saved");
		completed8  = PlayerPrefs.GetInt("completed8Saved");
		completed9  = PlayerPrefs.GetInt("completed9Saved");
		completed10 = PlayerPrefs.GetInt("completed10Saved");
		completed11 = PlayerPrefs.GetInt("completed11Saved");
		completed12 = PlayerPrefs.GetInt("completed12Saved");
		completed13 = PlayerPrefs.GetInt("completed13Saved");
		completed14 = PlayerPrefs.GetInt("completed14Saved");
		completed15 = PlayerPrefs.GetInt("completed15Saved");
		completed16 = PlayerPrefs.GetInt("completed16Saved");
		completed17 = PlayerPrefs.GetInt("completed17Saved");
		completed18 = PlayerPrefs.GetInt("completed18Saved");
		completed19 = PlayerPrefs.GetInt("completed19Saved");
		completed20 = PlayerPrefs.GetInt("completed20Saved");
		completed21 = PlayerPrefs.GetInt("completed21Saved");
		completed22 = PlayerPrefs.GetInt("completed22Saved");
		completed23 = PlayerPrefs.GetInt("completed23Saved");
		completed24 = PlayerPrefs.GetInt("completed24Saved");
		completed25 = PlayerPrefs.GetInt("completed25Saved");
		completed26 = PlayerPrefs.GetInt("completed26Saved");
		completed27 = PlayerPrefs.GetInt("completed27Saved");
		completed28 = PlayerPrefs.GetInt("completed28Saved");
		completed29 = PlayerPrefs.GetInt("completed29Saved");
		completed30 = PlayerPrefs.GetInt("completed30Saved");
		completed31 = PlayerPrefs.GetInt("completed31Saved");
		completed32 = PlayerPrefs.GetInt("completed32Saved");
		completed33 = PlayerPrefs.GetInt("completed33Saved");
		completed34 = PlayerPrefs.GetInt("completed34Saved");
		completed35 = PlayerPrefs.GetInt("completed35Saved");
		completed36 = PlayerPrefs.GetInt("completed36Saved");
		completed37 = PlayerPrefs.GetInt("completed37Saved");
		completed38 = PlayerPrefs.GetInt("completed38Saved");
		completed39 = PlayerPrefs.GetInt("completed39Saved");
		completed40 = PlayerPrefs.GetInt("completed40Saved");
		completed41 = PlayerPrefs.GetInt("completed41Saved");
		completed42 = PlayerPrefs.GetInt("completed42Saved");
		completed43 = PlayerPrefs.GetInt("completed43Saved");
		completed44 = PlayerPrefs.GetInt("completed44Saved");
		completed45 = PlayerPrefs.GetInt("completed45Saved");
		completed46 = PlayerPrefs.GetInt("completed46Saved");
		completed47 = PlayerPrefs.GetInt("completed47Saved");
		completed48 = PlayerPrefs.GetInt("completed48Saved");
		completed49 = PlayerPrefs.GetInt("completed49Saved");
		completed50 = PlayerPrefs.GetInt("completed50Saved");
		completed51 = PlayerPrefs.GetInt("completed51Saved");
		completed52 = PlayerPrefs.GetInt("completed52Saved");
		completed53 = PlayerPrefs.GetInt("completed53Saved");
		completed54 = PlayerPrefs.GetInt("completed54Saved");
		completed55 = PlayerPrefs.GetInt("completed55Saved");
		completed56 = PlayerPrefs.GetInt("completed56Saved");
		completed57 = PlayerPrefs.GetInt("completed57Saved");
		completed58 = PlayerPrefs.GetInt("completed58Saved");
		completed59 = PlayerPrefs.GetInt("completed59Saved");
		completed60 = PlayerPrefs.GetInt("completed60Saved");
		completed61 = PlayerPrefs.GetInt("completed61Saved");
		completed62 = PlayerPrefs.GetInt("completed62Saved");
		completed63 = PlayerPrefs.GetInt("completed63Saved");
		completed64 = PlayerPrefs.GetInt("completed64Saved");
		completed65 = PlayerPrefs.GetInt("completed65Saved");
		completed66 = PlayerPrefs.GetInt("completed66Saved");
		completed67 = PlayerPrefs.GetInt("completed67Saved");
		completed68 = PlayerPrefs.GetInt("completed68Saved");
		completed69 = PlayerPrefs.GetInt("completed69Saved");
		completed70 = PlayerPrefs.GetInt("completed70Saved");

		if (completed0 > 0) {} else {
			completed0 = 0;
		}
		if (completed1 > 1) {} else { 
			completed1 = 0; 
		}
		if (completed2 > 2) {} else { 
			completed2 = 0; 
		}
		if (completed3 > 3) {} else { 
			completed3 = 0; 
		}
		if (completed4 > 4) {} else { 
			completed4 = 0; 
		}
		if (completed5 > 5) {} else { 
			completed5 = 0; 
		}
		if (completed6 > 6) {} else { 
			completed6 = 0; 
		}
		if (completed7 > 7) {} else { 
			completed7 = 0; 
		}
		if (completed8 > 8) {} else { 
			completed8 = 0; 
		}
		if (completed9 > 9) {} else { 
			completed9 = 0; 
		}
		if (completed10 > 10) {} else { 
			completed10 = 0; 
		}
		if (completed11 > 11) {} else { 
			completed11 = 0; 
		}
		if (completed12 > 12) {} else { 
			completed12 = 0; 
		}
		if (completed13 > 13) {} else { 
			completed13 = 0; 
		}
		if (completed14 > 14) {} else { 
			completed14 = 0; 
		}
		if (completed15 > 15) {} else { 
			completed15 = 0; 
		}
		if (completed16 > 16) {} else { 
			completed16 = 0; 
		}
		if (completed17 > 17) {} else { 
			completed17 = 0; 
		}
		if (completed18 > 18) {} else { 
			completed18 = 0; 
		}
		if (completed19 > 19) {} else { 
			completed19 = 0; 
		}
		if (completed20 > 20) {} else { 
			completed20 = 0; 
		}
		if (completed21 > 21) {} else { 
			completed21 = 0; 
		}
		if (completed22 > 22) {} else { 
			completed22 = 0; 
		}
		if (completed23 > 23) {} else { 
			completed23 = 0; 
		}
		if (completed24 > 24) {} else { 
			completed24 = 0; 
		}
		if (completed25 > 25) {} else { 
			completed25 = 0; 
		}
		if (completed26 > 26) {} else { 
			completed26 = 0; 
		}
		if (completed27 > 27) {} else { 
			completed27 = 0; 
		}
		if (completed28 > 28) {} else { 
			completed28 = 0; 
		}
		if (completed29 > 29) {} else { 
			completed29 = 0; 
		}
		if (completed30 > 30) {} else { 
			completed30 = 0; 
		}
		if (completed31 > 31) {} else { 
			completed31 = 0; 
		}
		if (completed32 > 32) {} else { 
			completed32 = 0; 
		}
		if (completed33 > 33) {} else { 
			completed33 = 0; 
		}
		if (completed34 > 34) {} else { 
			completed34 = 0; 
		}
		if (completed35 > 35) {} else { 
			completed35 = 0; 
		}
		if (completed36 > 36) {} else { 
			completed36 = 0; 
		}
		if (completed37 > 37) {} else { 
			completed37 = 0; 
		}
		if (completed38 > 38) {} else { 
			completed38 = 0; 
		}
		if (completed39 > 39) {} else { 
			completed39 = 0; 
		}
		if (completed40 > 40) {} else { 
			completed40 = 0; 
		}
		if (completed41 > 41) {} else { 
			completed41 = 0; 
		}
		if (completed42 > 42) {} else { 
			completed42 = 0; 
		}
		if (completed43 > 43) {} else { 
			completed43 = 0; 
		}
		if (completed44 > 44) {} else { 
			completed44 = 0; 
		}
		if (completed45 > 45) {} else { 
			completed45 = 0; 
		}
		if (completed46 > 46) {} else { 
			completed46 = 0; 
		}
		if (completed47 > 47) {} else { 
			completed47 = 0; 
		}
		if (completed48 > 48) {} else { 
			completed48 = 0; 
		}
		if (completed49 > 49) {} else { 
			completed49 = 0; 
		}
		if (completed50 > 50) {} else { 
			completed50 = 0; 
		}
		if (completed51 > 51) {} else { 
			completed51 = 0; 
		}
		if (completed52 > 52) {} else { 
			completed52 = 0; 
		}
		if (completed53 > 53) {} else { 
			completed53 = 0; 
		}
		if (completed54 > 54) {} else { 
			completed54 = 0; 
		}
		if (completed55 > 55) {} else { 
			completed55 = 0; 
		}
		if (completed56 > 56) {} else { 
			completed56 = 0; 
		}
		if (completed57 > 57) {} else { 
			completed57 = 0; 
		}
		if (completed58 > 58) {} else { 
			completed58 = 0; 
		}
		if (completed59 > 59) {} else { 
			completed59 = 0; 
		}
		if (completed60 > 60) {} else { 
			completed60 = 0; 
		}
		if (completed61 > 61) {} else { 
			completed61 = 0; 
		}
		if (completed62 > 62) {} else { 
			completed62 = 0; 
		}
		if (completed63 > 63) {} else { 
			completed63 = 0; 
		}
		if (completed64 > 64) {} else { 
			completed64 = 0; 
		}
		if (completed65 > 65) {} else { 
			completed65 = 0; 
		}
		if (completed66 > 66) {} else { 
			completed66 = 0; 
		}
		if (completed67 > 67) {} else { 
			completed67 = 0; 
		}
		if (completed68 > 68) {} else { 
			completed68 = 0; 
		}
		if (completed69 > 69) {} else { 
			completed69 = 0; 
		}
		if (completed70 > 70) {} else { 
			completed70 = 0; 
		}

		// The saved multiplier replaces the value built in the slot loop above. A missing key
		// reads as 0f and falls into the clamp below, so on a first run 1.0 is written back and
		// later checks start from there.
		scoreMultiplier = PlayerPrefs.GetFloat("multiplierSaved");
		if (completed0 > 0) {} else{
			completed0 = 0;
		}
		// Keeps the multiplier at 1 or above. A stored 0.8 is raised to 1.0 and saved; a stored
		// 1.4 is kept as it is.
		if (scoreMultiplier <= 1f) {
			scoreMultiplier = 1f;
			PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
		}
	}

	/// <summary>
	/// Runs on the game manager's start event. It records the play count so checks during this run
	/// can tell whether that count has risen, then listens for pause changes. Each call adds a
	/// GamePaused subscription and GameOver removes one, so starts and game overs need to stay
	/// paired.
	/// </summary>
	private void StartGame()
	{
		// Record the total number of PlayCount when game starts
		prevTotalPLayCount = dataManager.GetPlayCount();
		// Subscribed for each run and removed in GameOver, so pause events between runs do not
		// restart the polling loop.
		GameManager.instance.OnPauseGame += GamePaused;

		if (instantGUINotification)
		{
			// The coroutine is started by name so that GameOver and GamePaused can stop it by the
			// same string. Renaming the method means updating all four string uses.
			StartCoroutine("InGameCheckForCompletedMissions");
		}
	}

	// Check missions every interval while in-game
	private IEnumerator InGameCheckForCompletedMissions()
	{
		// The loop never exits by itself. It ends only when GameOver or GamePaused calls
		// StopCoroutine with the same name, or when Unity stops this object's coroutines.
		while (true) 
		{
			// The wait comes first, so the first check runs one interval after the run or resume
			// begins, not immediately.
			yield return instantNotificationDelay;
			
			MissionType completedMission;
			// CheckForCompletedMissions returns after the first newly completed mission. Two
			// missions met at the same moment are therefore announced on consecutive ticks, 0.1 s
			// apart with the default interval.
			if ((completedMission = CheckForCompletedMissions(true)) != MissionType.None) 
			{
				// The same text is shown in the panel and then used below as the sprite index.
				guiManager.ShowInGameMissionCompletePanel(dataManager.GetMissionCompleteText(completedMission));
				// int.Parse needs the text to be a plain integer, and the result must be a valid
				// index into completedMissionPopUpTexture. Otherwise this line throws and the
				// coroutine ends.
				completedMissionPopUp.sprite = completedMissionPopUpTexture[int.Parse(dataManager.GetMissionCompleteText(completedMission))];
			}
		}
	}


	// Check missions once after the game over
	public void GameOver()
	{
		// The result is discarded, so a mission completed by this final check updates its flag and
		// the multiplier but is never shown. Only the first qualifying mission in slot order is
		// recorded by this call; any other mission met at the same time waits for a later check.
		CheckForCompletedMissions(false);
		// Removes the subscription that StartGame added for this run.
		GameManager.instance.OnPauseGame -= GamePaused;
		// StopCoroutine by name affects only coroutines started with the same string, so the name
		// must match the method exactly.
		StopCoroutine("InGameCheckForCompletedMissions");
	}

	// Mission Logic
	private MissionType CheckForCompletedMissions(bool inGame)
	{
		// Scans the slots in index order and returns the type of the first active mission whose
		// condition holds and whose flag is still 0. Before returning it sets that flag, adds
		// scoreMultiplierIncrement to the multiplier and saves both. It returns MissionType.None
		// when nothing new qualifies.
		totalCoinsAvailable = dataManager.GetTotalCoins(true);

		// The flags are reread on every call so that a completion saved earlier, by this method or
		// by any other writer of these keys, stops the mission from completing again.
		completed0  = PlayerPrefs.GetInt("completed0Saved");
		completed1  = PlayerPrefs.GetInt("completed1Saved");
		completed2  = PlayerPrefs.GetInt("completed2Saved");
		completed3  = PlayerPrefs.GetInt("completed3Saved");
		completed4  = PlayerPrefs.GetInt("completed4Saved");
		completed5  = PlayerPrefs.GetInt("completed5Saved");
		completed6  = PlayerPrefs.GetInt("completed6Saved");
		completed7  = PlayerPrefs.GetInt("completed7Saved");
		completed8  = PlayerPrefs.GetInt("completed8Saved");
		completed9  = PlayerPrefs.GetInt("completed9Saved");
		completed10 = PlayerPrefs.GetInt("completed10Saved");
		completed11 = PlayerPrefs.GetInt("completed11Saved");
		completed12 = PlayerPrefs.GetInt("completed12Saved");
		completed13 = PlayerPrefs.GetInt("completed13Saved");
		completed14 = PlayerPrefs.GetInt("completed14Saved");
		completed15 = PlayerPrefs.GetInt("completed15Saved");
		completed16 = PlayerPrefs.GetInt("completed16Saved");
		completed17 = PlayerPrefs.GetInt("completed17Saved");
		completed18 = PlayerPrefs.GetInt("completed18Saved");
		completed19 = PlayerPrefs.GetInt("completed19Saved");
		completed20 = PlayerPrefs.GetInt("completed20Saved");
		completed21 = PlayerPrefs.GetInt("completed21Saved");
		completed22 = PlayerPrefs.GetInt("completed22Saved");
		completed23 = PlayerPrefs.GetInt("completed23Saved");
		completed24 = PlayerPrefs.GetInt("completed24Saved");
		completed25 = PlayerPrefs.GetInt("completed25Saved");
		completed26 = PlayerPrefs.GetInt("completed26Saved");
		completed27 = PlayerPrefs.GetInt("completed27Saved");
		completed28 = PlayerPrefs.GetInt("completed28Saved");
		completed29 = PlayerPrefs.GetInt("completed29Saved");
		completed30 = PlayerPrefs.GetInt("completed30Saved");
		completed31 = PlayerPrefs.GetInt("completed31Saved");
		completed32 = PlayerPrefs.GetInt("completed32Saved");
		completed33 = PlayerPrefs.GetInt("completed33Saved");
		completed34 = PlayerPrefs.GetInt("completed34Saved");
		completed35 = PlayerPrefs.GetInt("completed35Saved");
		completed36 = PlayerPrefs.GetInt("completed36Saved");
		completed37 = PlayerPrefs.GetInt("completed37Saved");
		completed38 = PlayerPrefs.GetInt("completed38Saved");
		completed39 = PlayerPrefs.GetInt("completed39Saved");
		completed40 = PlayerPrefs.GetInt("completed40Saved");
		completed41 = PlayerPrefs.GetInt("completed41Saved");
		completed42 = PlayerPrefs.GetInt("completed42Saved");
		completed43 = PlayerPrefs.GetInt("completed43Saved");
		completed44 = PlayerPrefs.GetInt("completed44Saved");
		completed45 = PlayerPrefs.GetInt("completed45Saved");
		completed46 = PlayerPrefs.GetInt("completed46Saved");
		completed47 = PlayerPrefs.GetInt("completed47Saved");
		completed48 = PlayerPrefs.GetInt("completed48Saved");
		completed49 = PlayerPrefs.GetInt("completed49Saved");
		completed50 = PlayerPrefs.GetInt("completed50Saved");
		completed51 = PlayerPrefs.GetInt("completed51Saved");
		completed52 = PlayerPrefs.GetInt("completed52Saved");
		completed53 = PlayerPrefs.GetInt("completed53Saved");
		completed54 = PlayerPrefs.GetInt("completed54Saved");
		completed55 = PlayerPrefs.GetInt("completed55Saved");
		completed56 = PlayerPrefs.GetInt("completed56Saved");
		completed57 = PlayerPrefs.GetInt("completed57Saved");
		completed58 = PlayerPrefs.GetInt("completed58Saved");
		completed59 = PlayerPrefs.GetInt("completed59Saved");
		completed60 = PlayerPrefs.GetInt("completed60Saved");
		completed61 = PlayerPrefs.GetInt("completed61Saved");
		completed62 = PlayerPrefs.GetInt("completed62Saved");
		completed63 = PlayerPrefs.GetInt("completed63Saved");
		completed64 = PlayerPrefs.GetInt("completed64Saved");
		completed65 = PlayerPrefs.GetInt("completed65Saved");
		completed66 = PlayerPrefs.GetInt("completed66Saved");
		completed67 = PlayerPrefs.GetInt("completed67Saved");
		completed68 = PlayerPrefs.GetInt("completed68Saved");
		completed69 = PlayerPrefs.GetInt("completed69Saved");
		completed70 = PlayerPrefs.GetInt("completed70Saved");
		// The multiplier is also reread here, so each increment builds on the persisted value
		// rather than on an older copy held in memory.
		scoreMultiplier = PlayerPrefs.GetFloat("multiplierSaved");

		// Each slot holds one mission type, so at most one branch of the chain below can match a
		// given slot. The branches differ only in the condition they test and the flag and key
		// they use.
		for (int i = 0; i < activeMissions.Length; i++)
		{
			// Every branch follows the same pattern: set the flag to 1, add the increment, save
			// the multiplier and the flag, then return. For example, with a saved multiplier of
			// 1.2, reaching 500 distance while completed0 is 0 writes completed0Saved = 1 and
			// multiplierSaved = 1.3 and returns Mission0. Later calls read completed0 as 1 and
			// skip this branch.
			if (MissionType.Mission0 == activeMissions[i] && dataManager.GetDistance() >= 500 && completed0==0) //one run 500+ meters
			{   
				completed0=1;
				scoreMultiplier += scoreMultiplierIncrement;
				// Saving right away keeps the progress even if the run never reaches GameOver.
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed0Saved", completed0);
				return activeMissions[i];
			}				
			else if (MissionType.Mission1 == activeMissions[i] && dataManager.GetLevelCoins(false) >= 15 && completed1==0) //one run 15+ coins
			{   
				// GetLevelCoins(false) and GetLevelCoins(true) read two different coin counts. The
				// existing comments call the true one golden; Mission1 uses the false one and
				// Mission2 the true one.
				completed1=1;
				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed1Saved", completed1);
				return activeMissions[i];
			}	
			else if (MissionType.Mission2 == activeMissions[i] && dataManager.GetLevelCoins(true) >= 100 && completed2==0) //one run 100+ golden coins
			{   
				completed2=1;
				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed2Saved", completed2);
				return activeMissions[i];
			}	
			else if (MissionType.Mission3 == activeMissions[i] && dataManager.reviveTotalTimes() > 0 && completed3==0) //revive bought once
			{   
				// Uses reviveTotalTimes, the same counter that Missions 19, 30 and 38 test against
				// 3, 5 and 10.
				completed3=1;
				
				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed3Saved", completed3);
				return activeMissions[i];
			}
			else if (MissionType.Mission4 == activeMissions[i] &&  dataManager.GetJumpCount() >= 100 && completed4==0) //jump 100 times in one run
			{   
				// GetJumpCount is the count for the current run. Missions 60 and 67 add
				// GetJumpCountTotal to it for their lifetime thresholds.
				completed4=1;
				
				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed4Saved", completed4);
				return activeMissions[i];
			}
			else if (MissionType.Mission5 == activeMissions[i] && dataManager.GetSlideCount() >= 100 && completed5==0 ) //slide 100 times in one run
			{   
				// GetSlideCount is the count for the current run. Missions 49 and 68 add
				// GetSlideCountTotal to it for their lifetime thresholds.
				completed5=1;

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed5Saved", completed5);
				return activeMissions[i];
			}
			else if (MissionType.Mission6 == activeMissions[i] && dataManager.GetLevelCoins(false) >= 100 && completed6==0 ) //one run 100+ coins
			{  
				completed6=1; //not completed = 0, completed = 1

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed6Saved", completed6);
				return activeMissions[i];
			}
			else if (MissionType.Mission7 == activeMissions[i] && PowerUpManager.powerUpPickupCount >= 10 && completed7==0) //one run use 10+ power ups
			{ 
				// Reads PowerUpManager's static pickup counter directly instead of going through
				// dataManager. Missions 14, 23, 27, 33, 37, 57 and 59 read the same counter.
				completed7=1;
				
				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed7Saved", completed7);
				return activeMissions[i];
			}
			else if (MissionType.Mission8 == activeMissions[i] &&  dataManager.GetLevelCoins(true) >= 500 && completed8==0) //one run 500+ golden coin
			{   
				// Uses the same golden count as Mission2 with a higher threshold. Both are tested
				// separately, so one run past 500 can complete Mission2 and then Mission8 on later
				// checks.
				completed8=1;
				
				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed8Saved", completed8);
				return activeMissions[i];
			}	
			else if (MissionType.Mission9 == activeMissions[i] && dataManager.GetScore() >= 25000 && completed9==0) //one run get score 25000+
			{   
				// GetScore is the running score at the moment of the check, so the mission
				// completes mid-run as soon as 25000 is reached, not only at game over.
				completed9=1;
				
				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed9Saved", completed9);
				return activeMissions[i];
			}
			else if (MissionType.Mission10 == activeMissions[i]  && dataManager.GetLevelCoins(false) >= 500 && completed10==0) //one run 500+ coins
			{   
				completed10=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed10Saved", completed10);
				return activeMissions[i];
			}	
			else if (MissionType.Mission11 == activeMissions[i] && dataManager.GetJumpCount() >= 500 && completed11==0) //jump 500 times in one run
			{   
				completed11=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed11Saved", completed11);
				return activeMissions[i];
			}	
			else if (MissionType.Mission12 == activeMissions[i] && dataManager.GetDistance() < 0 && dataManager.GetPlayCount() > prevTotalPLayCount && completed12==0)
			{   
				completed12=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed12Saved", completed12);
				return activeMissions[i];
			}	
			else if (MissionType.Mission13 == activeMissions[i] && dataManager.GetScore() >= 250000 && completed13==0) //one run 250000+ score
			{   
				completed13=1;

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed13Saved", completed13);
				return activeMissions[i];
			}
			else if (MissionType.Mission14 == activeMissions[i] && PowerUpManager.powerUpPickupCount >= 50 && completed14==0) //one run use 50+ powerups
			{  
				completed14=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed14Saved", completed14);
				return activeMissions[i];
			}	
			else if (MissionType.Mission15 == activeMissions[i] && dataManager.GetSlideCount() >= 500 && completed15==0) //slide 500 times in one run
			{   
				completed15=1;

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed15Saved", completed15);
				return activeMissions[i];
			}
			else if (MissionType.Mission16 == activeMissions[i] && dataManager.GetLevelCoins(false) >= 25 && dataManager.GetLevelCoins(true) <= 0 && completed16==0) //one run 25+ coins max 0 golden
			{  
				// Both counts are tested while the run is going. The mission completes the moment
				// 25 coins are reached while the golden count is still 0, even if golden coins are
				// picked up later. For example, 25 coins with 0 golden passes, but one golden coin
				// picked up before the 25th coin blocks it for that run.
				completed16=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed16Saved", completed16);
				return activeMissions[i];
			}
			else if (MissionType.Mission17 == activeMissions[i] && dataManager.GetLevelCoins(true) >= 1000 && completed17==0) //one run 1000+ golden coins
			{  
				completed17=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed17Saved", completed17);
				return activeMissions[i];
			}
			else if (MissionType.Mission18 == activeMissions[i] && dataManager.GetJumpCount() >= 2000 && completed18==0) //jump 2000 times in one run
			{   
				completed18=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed18Saved", completed18);
				return activeMissions[i];
			}	
			else if (MissionType.Mission19 == activeMissions[i] && dataManager.reviveTotalTimes() >= 3 && completed19==0) //revive bought 3+ times in one run
			{   
				completed19=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed19Saved", completed19);
				return activeMissions[i];
			}
			else if (MissionType.Mission20 == activeMissions[i] && dataManager.GetSlideCount() >= 2000 && completed20==0) //slide 2000 times in one run
			{   
				completed20=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed20Saved", completed20);
				return activeMissions[i];
			}	
			else if (MissionType.Mission21 == activeMissions[i] && dataManager.GetScore() >= 500000 && completed21==0) //one run 500000+ score
			{   
				completed21=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed21Saved", completed21);
				return activeMissions[i];
			}
			else if (MissionType.Mission22 == activeMissions[i] && dataManager.GetLevelCoins(false) >= 200 && dataManager.GetLevelCoins(true) <= 0 && completed22==0) //one run 200+ coin, max 0 gold coins
			{  
				// Same running-count rule as Mission16, with a 200-coin threshold.
				completed22=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed22Saved", completed22);
				return activeMissions[i];
			}
			else if (MissionType.Mission23 == activeMissions[i] && PowerUpManager.powerUpPickupCount >= 100 && completed23==0) //use 100 power up one run
			{  
				completed23=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed23Saved", completed23);
				return activeMissions[i];
			}	
			else if (MissionType.Mission24 == activeMissions[i] && dataManager.GetDistance() >= 2500 && completed24==0) //1 run 2500+ meter
			{   
				completed24=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed24Saved", completed24);
				return activeMissions[i];
			}
			else if (MissionType.Mission25 == activeMissions[i] && dataManager.GetLevelCoins(true) >= 2500 && completed25==0) //1 run 2500+ golden coins
			{  
				completed25=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed25Saved", completed25);
				return activeMissions[i];
			}
			else if (MissionType.Mission26 == activeMissions[i] && dataManager.GetJumpCount() >= 5000 && completed26==0) //jump 5000 times in one run
			{   
				completed26=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed26Saved", completed26);
				return activeMissions[i];
			}
			else if (MissionType.Mission27 == activeMissions[i] && PowerUpManager.powerUpPickupCount >= 500 && completed27==0) //one run use powerup 500 times
			{	
				completed27=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed27Saved", completed27);
				return activeMissions[i];
			}
			else if (MissionType.Mission28 == activeMissions[i] && dataManager.GetDistance() < 0 && dataManager.GetPlayCount() > prevTotalPLayCount && completed28==0)
			{   
				completed28=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed28Saved", completed28);
				return activeMissions[i];
			}
			else if (MissionType.Mission29 == activeMissions[i]&& dataManager.GetScore() >= 50000 && completed29==0) //one run 50000+ score
			{   
				completed29=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed29Saved", completed29);
				return activeMissions[i];
			}	
			else if (MissionType.Mission30 == activeMissions[i] && dataManager.reviveTotalTimes() >= 5 && completed30==0) //one run bought revive 5 times
			{   
				completed30=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed30Saved", completed30);
				return activeMissions[i];
			}
			else if (MissionType.Mission31 == activeMissions[i] && dataManager.GetSlideCount() >= 5000 && completed31==0 ) //slide total 5000 times in one run
			{   
				completed31=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed31Saved", completed31);
				return activeMissions[i];
			}
			else if (MissionType.Mission32 == activeMissions[i] && dataManager.GetScore() >= 2500000 && completed32==0) //one run 2500000+ score
			{   
				completed32=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed32Saved", completed32);
				return activeMissions[i];
			}
			else if (MissionType.Mission33 == activeMissions[i] && PowerUpManager.powerUpPickupCount >= 25 && dataManager.GetLevelCoins(true) <= 0 && completed33==0) //one run use powerup 25 times, max 0 gold
			{   
				// Both parts are checked on every tick, so 25 pickups before the first golden coin
				// is enough.
				completed33=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed33Saved", completed33);
				return activeMissions[i];
			}
			else if (MissionType.Mission34 == activeMissions[i] && dataManager.GetDistance() >= 5000 && completed34==0) //one run 5000+ meters
			{   
				completed34=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed34Saved", completed34);
				return activeMissions[i];
			}
			else if (MissionType.Mission35 == activeMissions[i] && dataManager.GetLevelCoins(true) >= 5000 && completed35==0) //one run 5000+ gold coins
			{   
				completed35=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed35Saved", completed35);
				return activeMissions[i];
			}
			else if (MissionType.Mission36 == activeMissions[i] && dataManager.GetSlideCount() >= 250 && dataManager.GetDistance() <=5000 && completed36==0) //slide 250+ times but not longer than 5000m
			{   
				// The distance limit applies to the distance at the moment of the check. Reaching
				// 250 slides at or before 5000 completes the mission however far the run goes
				// afterwards.
				completed36=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed36Saved", completed36);
				return activeMissions[i];
			}
			else if (MissionType.Mission37 == activeMissions[i] && PowerUpManager.powerUpPickupCount >= 200 && dataManager.GetLevelCoins(true) <= 0 && completed37==0) //one run use power up 200 times, max 0 gold
			{    
				completed37=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed37Saved", completed37);
				return activeMissions[i];
			}
			else if (MissionType.Mission38 == activeMissions[i] && dataManager.reviveTotalTimes() >= 10 && completed38==0) //one run bought revive 10 times
			{   
				completed38=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed38Saved", completed38);
				return activeMissions[i];
			}	
			else if (MissionType.Mission39 == activeMissions[i] && dataManager.GetJumpCount() >= 250 && dataManager.GetDistance() <=5000 && completed39==0) //jump 250 times max 5000m
			{  
				// Same limit rule as Mission36: 250 jumps reached at any distance up to and
				// including 5000.
				completed39=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed39Saved", completed39);
				return activeMissions[i];
			}
			else if (MissionType.Mission40 == activeMissions[i] && dataManager.GetDistance() >= 10000 && completed40==0) //1 run 10000+ meters
			{   
				completed40=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed40Saved", completed40);
				return activeMissions[i];
			}
			else if (MissionType.Mission41 == activeMissions[i] && dataManager.GetScore() >= 5000000 && completed41==0) //one run 5000000+ score
			{   
				completed41=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed41Saved", completed41);
				return activeMissions[i];
			}
			else if (MissionType.Mission42 == activeMissions[i] && dataManager.GetSlideCount() >= 1000 && dataManager.GetDistance() <=10000 && completed42==0) //slide 1000+ max 10000m
			{   
				// Same limit rule, with 1000 slides at or before 10000 distance.
				completed42=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed42Saved", completed42);
				return activeMissions[i];
			}	
			else if (MissionType.Mission43 == activeMissions[i] && dataManager.TotalLifetimePowerPickUp() >= 100000 && completed43==0) //total lifetime power up picked up 100000 times
			{   
				// Uses a lifetime figure from dataManager on its own, without adding a current-run
				// count as Missions 49 and 60 do.
				completed43=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed43Saved", completed43);
				return activeMissions[i];
			}
			else if (MissionType.Mission44 == activeMissions[i] && dataManager.GetDistance() >= 100000 && completed44==0) //1 run 100000+ meters
			{   
				completed44=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed44Saved", completed44);
				return activeMissions[i];
			}
			else if (MissionType.Mission45 == activeMissions[i] && dataManager.GetLevelCoins(true) >= 100000 && completed45==0) //1 run 100000+ gold coins
			{   
				completed45=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed45Saved", completed45);
				return activeMissions[i];
			}
			else if (MissionType.Mission46 == activeMissions[i] && dataManager.GetDistance() >= 1000000 && completed46==0) //one run 1000000 meters
			{   
				completed46=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed46Saved", completed46);
				return activeMissions[i];
			}
			else if (MissionType.Mission47 == activeMissions[i] && dataManager.GetJumpCount() >= 1000 && dataManager.GetDistance() <=10000 && completed47==0) //jump 1000 times max 10000m
			{   
				completed47=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed47Saved", completed47);
				return activeMissions[i];
			}	
			else if (MissionType.Mission48 == activeMissions[i] && dataManager.GetScore() >= 10000000 && completed48==0) //one run 10000000+ score
			{   
				completed48=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed48Saved", completed48);
				return activeMissions[i];
			}
			else if (MissionType.Mission49 == activeMissions[i] && dataManager.GetSlideCountTotal() + dataManager.GetSlideCount() >= 100000 && completed49==0) //slide total 100000
			{   
				// Adds the stored slide total to this run's slide count. For example, 99,950
				// stored plus 60 this run gives 100,010, which completes the mission.
				completed49=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed49Saved", completed49);
				return activeMissions[i];
			}		
			else if (MissionType.Mission50 == activeMissions[i] && dataManager.GetDistance() >= 1000 && dataManager.GetLevelCoins(true) <= 0 && completed50==0) //1 run 1000+m, max 0 gold coin
			{   
				completed50=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed50Saved", completed50);
				return activeMissions[i];
			}	
			else if (MissionType.Mission51 == activeMissions[i] && dataManager.GetLevelCoins(true) >= 500000 && completed51==0) //one run 500000+ gold coins
			{   
				completed51=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed51Saved", completed51);
				return activeMissions[i];
			}
			else if (MissionType.Mission52 == activeMissions[i] && dataManager.GetDistance() >= 20000 && dataManager.GetLevelCoins(true) <= 0 && completed52==0) //one run 20000+ m, max 0 gold coin 
			{   
				// Same running-count rule as Mission16: 20000 distance while the golden count is
				// still 0.
				completed52=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed52Saved", completed52);
				return activeMissions[i];
			}			
			else if (MissionType.Mission53 == activeMissions[i] && dataManager.GetScore() >= 50000 && dataManager.GetLevelCoins(true) <= 0 && completed53==0) //one run 50000+ score, max 0 gold coin
			{   
				completed53=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed53Saved", completed53);
				return activeMissions[i];
			}
			else if (MissionType.Mission54 == activeMissions[i] && dataManager.GetLevelCoins(true) >= 5000 && PlayerPrefs.GetInt("levelMagnetCount") <= 0 && completed54==0) //one run 5000+ gold coins +no magnet activated
			{   
				// Reads "levelMagnetCount" straight from PlayerPrefs. A missing key reads as 0 and
				// passes the no-magnet test.
				completed54=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed54Saved", completed54);
				return activeMissions[i];
			}		
			else if (MissionType.Mission55 == activeMissions[i] && dataManager.GetScore() >= 200000 && dataManager.GetLevelCoins(true) <= 0 && completed55==0) //one run 200000+ score, max 0 gold coin
			{   
				completed55=1;

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed55Saved", completed55);
				return activeMissions[i];
			}
			else if (MissionType.Mission56 == activeMissions[i] && dataManager.GetLevelCoins(true) >= 20000 && PlayerPrefs.GetInt("levelMagnetCount") <= 0 && completed56==0) //one run 20000+ gold coins, max 0 magnet
			{  
				completed56=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed56Saved", completed56);
				return activeMissions[i];
			}
			else if (MissionType.Mission57 == activeMissions[i] && dataManager.GetScore() >= 100000 && PowerUpManager.powerUpPickupCount <= 0 && completed57==0) //one run 100000+ score, max 0 power up
			{  
				// Passes only while no power-up has been picked up in the run, so the score
				// threshold must be reached before the first pickup.
				completed57=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed57Saved", completed57);
				return activeMissions[i];
			}			
			else if (MissionType.Mission58 == activeMissions[i] && dataManager.GetTotalCoins(true) + dataManager.GetLevelCoins(true) >= 1000000 && completed58==0) //1000000 gold coins
			{    
				// Adds the stored golden total to this run's golden coins. For example, 999,000
				// plus 1,000 reaches 1,000,000.
				completed58=1;

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed58Saved", completed58);
				return activeMissions[i];
			}
			else if (MissionType.Mission59 == activeMissions[i] && dataManager.GetScore() >= 1000000 && PowerUpManager.powerUpPickupCount <= 0 && completed59==0)  //one run 1000000+ score, max 0 power up
			{   
				completed59=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed59Saved", completed59);
				return activeMissions[i];
			}
			else if (MissionType.Mission60 == activeMissions[i] && dataManager.GetJumpCountTotal() + dataManager.GetJumpCount() >= 100000 && completed60==0) //jump total 100000 times
			{   
				completed60=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed60Saved", completed60);
				return activeMissions[i];
			}	
			else if (MissionType.Mission61 == activeMissions[i] && dataManager.TotalRevive() >= 1000 && completed61==0) //total bought 1000 revive
			{   
				// Uses TotalRevive, a different DataManager method from the reviveTotalTimes used
				// by Missions 3, 19, 30 and 38.
				completed61=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed61Saved", completed61);
				return activeMissions[i];
			}		
			else if (MissionType.Mission62 == activeMissions[i] && dataManager.GetTotalCoins(true) + dataManager.GetLevelCoins(true) >= 10000000 && completed62==0) //10000000 gold coins
			{   
				completed62=1;

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed62Saved", completed62);
				return activeMissions[i];
			}			
			else if (MissionType.Mission63 == activeMissions[i] && dataManager.GetTotalCoins(false) + dataManager.GetLevelCoins(false) >= 100000 && completed63==0) //100000 coins
			{   
				// Uses the false variant of both calls, so it counts the non-golden coins for the
				// stored total and the current run.
				completed63=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed63Saved", completed63);
				return activeMissions[i];
			}			
			else if (MissionType.Mission64 == activeMissions[i] && dataManager.TotalRevive() >= 10000 && completed64==0) //total bought revive 10000
			{   
				completed64=1;

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed64Saved", completed64);
				return activeMissions[i];
			}
			else if (MissionType.Mission65 == activeMissions[i] && PlayerPrefs.GetInt("lifeTimeScore") + dataManager.GetScore() >= 1000000 && completed65==0) //total score 1000000
			{   
				// lifeTimeScore is read from PlayerPrefs as an int and added to the current score.
				// For example, 998,000 stored plus 2,500 this run gives 1,000,500; a missing key
				// reads as 0, so then only the current run counts.
				completed65=1;

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed65Saved", completed65);
				return activeMissions[i];
			}			
			else if (MissionType.Mission66 == activeMissions[i] && PlayerPrefs.GetInt("lifeTimeDistance") + dataManager.GetDistance() >= 1000000 && completed66==0) //total distance 1000000 meters
			{   
				// Same stored-plus-current pattern as Mission65, using the "lifeTimeDistance" key
				// and GetDistance.
				completed66=1;

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed66Saved", completed66);
				return activeMissions[i];
			}	
			else if (MissionType.Mission67 == activeMissions[i] && dataManager.GetJumpCountTotal() + dataManager.GetJumpCount() >= 1000000 && completed67==0) //total jump 1000000 times
			{   
				// Same sum as Mission60 with a threshold ten times higher. Both missions are
				// tested separately, so the same jumps count toward each.
				completed67=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed67Saved", completed67);
				return activeMissions[i];
			}		
			else if (MissionType.Mission68 == activeMissions[i] && dataManager.GetSlideCountTotal() + dataManager.GetSlideCount() >= 1000000 && completed68==0) //total slide 1000000 times
			{   
				// Same sum as Mission49 with a threshold ten times higher.
				completed68=1; 

				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed68Saved", completed68);
				return activeMissions[i];
			}
			else if (MissionType.Mission69 == activeMissions[i] && PlayerPrefs.GetInt("lifeTimeScore") + dataManager.GetScore() >= 10000000 && completed69==0) //total score 10000000
			{   
				// Same sum as Mission65 with a threshold ten times higher.
				completed69=1;
				
				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed69Saved", completed69);
				return activeMissions[i];
			}	
			else if (MissionType.Mission70 == activeMissions[i] && PlayerPrefs.GetInt("lifeTimeDistance") + dataManager.GetDistance() >= 10000000 && completed70==0) //total distance 10000000 meters
			{ 
				// Same sum as Mission66 with a threshold ten times higher.
				completed70=1; 
				
				scoreMultiplier += scoreMultiplierIncrement;
				PlayerPrefs.SetFloat("multiplierSaved", scoreMultiplier);
				PlayerPrefs.SetInt("completed70Saved", completed70);
				return activeMissions[i];
			}
		}

		// Reached when no slot qualifies, including once every active mission's flag is 1. The
		// polling loop treats this result as nothing to show.
		return MissionType.None;
	}

	/// <summary>
	/// Returns the in-memory value. After Start it is at least 1 and rises by
	/// scoreMultiplierIncrement with each completion; before Start runs it is still 0.
	/// </summary>
	public float GetScoreMultiplier()
	{
		return scoreMultiplier;
	}

	/// <summary>
	/// The argument must be between 0 and 70, since other values throw IndexOutOfRangeException.
	/// Before Start runs, activeMissions is still null.
	/// </summary>
	public MissionType GetMission(int mission)
	{
		return activeMissions[mission];
	}

	private void GamePaused(bool paused)
	{
		// Keeps pause events from starting the loop if instant notifications are switched off
		// after StartGame subscribed this handler.
		if (instantGUINotification)
		{
			if (paused)
			{
				// Stops polling while paused, so no mission can complete and no pop-up appears
				// during the pause.
				StopCoroutine("InGameCheckForCompletedMissions");
			}
			else
			{
				// Starts a fresh coroutine by name instead of resuming the stopped one, so its
				// first check waits a full interval after resuming.
				StartCoroutine("InGameCheckForCompletedMissions");
			}
		}
	}
}
}
