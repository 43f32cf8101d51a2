using UnityEngine;
using InfiniteRunner.Game;

namespace InfiniteRunner.Player
{
	/// <summary>
	/// The runner: moves forward at passForwardSpeed units a second while a run goes on and the
	/// game isn't paused, and crashes into obstacles tagged "Obstacle". Holds the gear and effect
	/// objects that the buttons and obstacles switch.
	/// </summary>
	public class PlayerController : MonoBehaviour
	{
		public static PlayerController instance;

		public float passForwardSpeed = 20f;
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
				transform.Translate(Vector3.forward * Time.deltaTime * passForwardSpeed, Space.World);
			}
		}

		public void OnTriggerEnter(Collider other)
		{
			if (other.gameObject.tag == "Obstacle" && GameManager.instance.gameActive == 1)
			{
				LowPoly.renderer.enabled = false;
				burnDeathParticle.SetActive(true);
				GameManager.instance.GameOver();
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
