using System.Collections;
using UnityEngine;
using InfiniteRunner.Player;

namespace InfiniteRunner.Game
{
	/// <summary>
	/// Starts the power-up that the runner picks up and ends it when its time is up. Its loop
	/// sound plays on this object's AudioSource.
	/// </summary>
	public class PowerUpManager : MonoBehaviour
	{
		public static PowerUpManager instance;
		public static int hoveryActive;
		public static int speedBoostActive;
		/// <summary>
		/// The power-ups picked up in this run.
		/// </summary>
		public static int powerUpPickupCount;

		public GameObject coinMagnetCircleBar;
		public GameObject doubleCoinCircleBar;
		public GameObject speedBoostCircleBar;
		public GameObject hoveryCircleBar;

		// Seconds that a power-up lasts, and how many more for each level bought in the store.
		public float powerUpTime = 10f;
		public float powerUpTimePerLevel = 5f;

		private float activePowerUpTime;

		public void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// The power-up named by its store key ("DoubleCoin", "Magnet", "SpeedBoost", "Hovery")
		/// ends the one in progress and runs for its level's time.
		/// </summary>
		public void ActivatePowerUp(string key)
		{
			DeactivatePowerUp();
			powerUpPickupCount++;
			PlayerController player = PlayerController.instance;
			// Each power-up's particles, in the store's order.
			GameObject[] particles = { player.powerUpParticlesOne, player.powerUpParticlesTwo, player.powerUpParticlesThree, player.powerUpParticlesFour };
			particles[System.Array.IndexOf(GUIManager.powerUpKeys, key)].SetActive(true);
			switch (key)
			{
				case "DoubleCoin":
					doubleCoinCircleBar.SetActive(true);
					break;
				case "Magnet":
					coinMagnetCircleBar.SetActive(true);
					player.magnetHolder.SetActive(true);
					player.coinMagnetTrigger.SetActive(true);
					// Goals 54 and 56 ask for a run with no magnet.
					PlayerPrefs.SetInt("levelMagnetCount", PlayerPrefs.GetInt("levelMagnetCount") + 1);
					break;
				case "SpeedBoost":
					speedBoostCircleBar.SetActive(true);
					speedBoostActive = 1;
					break;
				case "Hovery":
					hoveryCircleBar.SetActive(true);
					hoveryActive = 1;
					player.hoveryVehicle.SetActive(true);
					player.powerUpParticlesFive.SetActive(true);
					// The shields that the obstacles crash on.
					player.OnePlusLifeCollider.collider.enabled = true;
					player.OnePlusLifeColliderSlider.collider.enabled = true;
					break;
			}
			GUIManager.powerUpinProgress = 1;
			audio.Play();
			activePowerUpTime = powerUpTime + powerUpTimePerLevel * PlayerPrefs.GetInt(key + "Level");
			StartCoroutine("PowerUpTimer");
		}

		IEnumerator PowerUpTimer()
		{
			yield return new WaitForSeconds(activePowerUpTime);
			DeactivatePowerUp();
		}

		/// <summary>
		/// Only one power-up runs at a time, so every bar, flag and piece of gear is cleared.
		/// </summary>
		public void DeactivatePowerUp()
		{
			StopCoroutine("PowerUpTimer");
			coinMagnetCircleBar.SetActive(false);
			doubleCoinCircleBar.SetActive(false);
			speedBoostCircleBar.SetActive(false);
			hoveryCircleBar.SetActive(false);
			hoveryActive = 0;
			speedBoostActive = 0;
			GUIManager.powerUpinProgress = 0;
			PlayerController player = PlayerController.instance;
			foreach (GameObject gear in new GameObject[] { player.magnetHolder, player.coinMagnetTrigger, player.hoveryVehicle, player.powerUpParticlesOne, player.powerUpParticlesTwo, player.powerUpParticlesThree, player.powerUpParticlesFour, player.powerUpParticlesFive })
			{
				gear.SetActive(false);
			}
			player.OnePlusLifeCollider.collider.enabled = false;
			player.OnePlusLifeColliderSlider.collider.enabled = false;
			audioStoppingLoop();
		}

		public void audioStoppingLoop()
		{
			audio.Stop();
		}
	}
}
