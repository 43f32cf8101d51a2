using UnityEngine;

namespace InfiniteRunner.Game
{
	/// <summary>
	/// Ends the power-up in progress. Its loop sound plays on this object's AudioSource.
	/// </summary>
	public class PowerUpManager : MonoBehaviour
	{
		public static PowerUpManager instance;
		public static int hoveryActive;
		public static int speedBoostActive;
		public static int powerUpPickupCount;

		public GameObject coinMagnetCircleBar;
		public GameObject doubleCoinCircleBar;
		public GameObject speedBoostCircleBar;
		public GameObject hoveryCircleBar;

		public void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// Only one power-up runs at a time, so every bar and flag is cleared.
		/// </summary>
		public void DeactivatePowerUp()
		{
			coinMagnetCircleBar.SetActive(false);
			doubleCoinCircleBar.SetActive(false);
			speedBoostCircleBar.SetActive(false);
			hoveryCircleBar.SetActive(false);
			hoveryActive = 0;
			speedBoostActive = 0;
			GUIManager.powerUpinProgress = 0;
			audioStoppingLoop();
		}

		public void audioStoppingLoop()
		{
			audio.Stop();
		}
	}
}
