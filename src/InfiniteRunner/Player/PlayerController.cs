using System.Collections;
using UnityEngine;
using InfiniteRunner.Game;

namespace InfiniteRunner.Player
{
	/// <summary>
	/// The runner: moves forward at passForwardSpeed units a second while a run goes on and the
	/// game isn't paused, jumps (UpArrow) and slides (DownArrow), picks up pizzas, candies and
	/// power-ups, and crashes into obstacles tagged "Obstacle". Holds the gear and effect objects
	/// that the buttons and obstacles switch.
	/// </summary>
	public class PlayerController : MonoBehaviour
	{
		public static PlayerController instance;

		/// <summary>
		/// The speed now: runSpeed, or speedBoostSpeed while Speed Boost runs.
		/// </summary>
		public float passForwardSpeed = 20f;
		public float runSpeed = 20f;
		public float speedBoostSpeed = 40f;
		public float jumpHeight = 3f;
		public float jumpTime = 0.75f;
		public float slideTime = 0.75f;
		public int skillBarButton;
		public int startSkillDonutExplosionTimes;

		public GameObject hover;
		public GameObject saucer;
		public GameObject bazooka;
		public GameObject bazookaSuit1;
		public GameObject bazookaSuit2;
		public GameObject bazookaSuit3;
		public GameObject slideParticles;
		public GameObject ToonerWeapon;
		public GameObject hoveryVehicle;
		public GameObject defaulttWeapon;
		public GameObject magnetHolder;
		public GameObject coinMagnetTrigger;
		public GameObject OnePlusLifeCollider;
		public GameObject OnePlusLifeColliderSlider;
		public GameObject powerUpParticlesOne;
		public GameObject powerUpParticlesTwo;
		public GameObject powerUpParticlesThree;
		public GameObject powerUpParticlesFour;
		public GameObject powerUpParticlesFive;

		// The burn-death look: the low-poly body hidden, the burn particles on.
		public GameObject ROOT;
		public GameObject LowPoly;
		public GameObject burnDeathParticle;
		public GameObject burnDeathTexture;
		public Texture normalTexture;

		private Vector3 startPosition;

		public void Awake()
		{
			instance = this;
			startPosition = transform.position;
		}

		void Update()
		{
			if (GameManager.instance.gameActive == 1 && GameManager.instance.gamePaused == 0)
			{
				passForwardSpeed = PowerUpManager.speedBoostActive == 1 ? speedBoostSpeed : runSpeed;
				transform.Translate(Vector3.forward * Time.deltaTime * passForwardSpeed, Space.World);
				if (Input.GetKeyDown(KeyCode.UpArrow))
				{
					DataManager.instance.AddToJumpCount();
					StopCoroutine("Jump");
					StartCoroutine("Jump");
				}
				if (Input.GetKeyDown(KeyCode.DownArrow))
				{
					DataManager.instance.AddToSlideCount();
					StopCoroutine("Slide");
					StartCoroutine("Slide");
				}
			}
		}

		IEnumerator Jump()
		{
			transform.position = new Vector3(transform.position.x, startPosition.y + jumpHeight, transform.position.z);
			yield return new WaitForSeconds(jumpTime);
			transform.position = new Vector3(transform.position.x, startPosition.y, transform.position.z);
		}

		IEnumerator Slide()
		{
			slideParticles.SetActive(true);
			yield return new WaitForSeconds(slideTime);
			slideParticles.SetActive(false);
		}

		public void OnTriggerEnter(Collider other)
		{
			if (GameManager.instance.gameActive != 1)
			{
				return;
			}
			string otherTag = other.gameObject.tag;
			if (otherTag == "Obstacle")
			{
				LowPoly.renderer.enabled = false;
				burnDeathParticle.SetActive(true);
				GameManager.instance.GameOver();
			}
			else if (otherTag == "Coin" || otherTag == "SecondaryCoin")
			{
				DataManager.instance.AddToCoins(otherTag == "Coin");
				other.gameObject.SetActive(false);
			}
			else if (System.Array.IndexOf(GUIManager.powerUpKeys, otherTag) >= 0)
			{
				PowerUpManager.instance.ActivatePowerUp(otherTag);
				other.gameObject.SetActive(false);
			}
		}

		public void Revive()
		{
			LowPoly.renderer.enabled = true;
			burnDeathParticle.SetActive(false);
		}

		public void ResetToStart()
		{
			transform.position = startPosition;
		}
	}
}
