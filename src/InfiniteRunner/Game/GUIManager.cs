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
		}

		public void ShowInGameMissionCompletePanel(string missionText)
		{
			inGameMissionCompleteText.text = missionText;
			inGameMissionCompletePanel.SetActive(true);
			inGameMissionCompletePanel.animation.Play("missionComplete");
		}

		public IEnumerator InGameMissionPanelHidden()
		{
			inGameMissionCompletePanel.SetActive(false);
			yield break;
		}
	}
}
