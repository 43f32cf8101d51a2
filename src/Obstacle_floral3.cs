/*
 * Drives a floral obstacle that disappears, rather than darkens, when it is destroyed. Arrow,
 * skill and power-up contacts raise countBulletClash to 3 or more. The next Update then hides the
 * parent renderer, turns off this collider and plays the blast, with exploded limiting that to
 * once. Unlike the barrel obstacles, it does not react to Player contact and plays no sound for
 * arrows. OnDisable shows the renderer and re-enables the collider again.
 */
using UnityEngine;

public class Obstacle_floral3 : MonoBehaviour {
	
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public int countBulletClash;
	/// <summary>
	/// 1 once Update has run since the last Start or OnDisable. Arrows only add to the count when
	/// it is 1.
	/// </summary>
	private int startCountBulletClash;
	Transform playerTransformCustom;
	public ParticleSystem clashSparkParticlesSpark;
	/// <summary>
	/// Set to 1 by the Update explosion, which then stops both the explosion and the arrow
	/// particles from repeating.
	/// </summary>
	public int exploded;
	public GameObject myParent;
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Makes the PlusOneLife clean-up run at most once until OnDisable sets this back to 0.
	/// </summary>
	int startSkillDonutExplosionTimes;

	void Start() {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		transform.parent.GetComponent<Renderer> ().enabled = true;
		transform.GetComponent<Collider> ().enabled = true;
		startSkillDonutExplosionTimes = 0;
	}
	/// <summary>
	/// Restores the renderer and collider that the Update explosion turned off, so the obstacle can
	/// be seen and hit when it is enabled again.
	/// </summary>
	void OnDisable() {
		transform.parent.GetComponent<Renderer> ().enabled = true;
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		transform.GetComponent<Collider> ().enabled = true;
		startSkillDonutExplosionTimes = 0;

	}

	void Update () {
		playerTransformCustom = InfiniteRunner.Player.PlayerController.instance.transform;
		startCountBulletClash = 1;
		// One counted arrow (0 plus 3) or any skill or PlusOneLife contact meets the threshold of
		// 3.
		if (countBulletClash >= 3 && exploded == 0) {
			// With this collider off, no further OnTriggerEnter reaches the obstacle after it
			// explodes.
			transform.GetComponent<Collider> ().enabled = false;
			transform.parent.GetComponent<Renderer> ().enabled = false;
			explodeNow.Play ();	
			exploded = 1;		
		}
	}
	public void SetAllCollidersStatus(bool active)
	{
		foreach (Collider col in myParent.GetComponents<Collider> ()) {
			col.enabled = active;
		}
	}
		
	public void OnTriggerEnter(Collider other) {
		// Arrows play particles only until the explosion, and add 3 only after Update has armed
		// counting.
		if (other.gameObject.tag == "Arrow") {
            if (exploded != 1)
            {
                clashParticles.Play();
            if (startCountBulletClash == 1) {
				countBulletClash += 3;
			}
			}
		}
		// Machine-gun hits never change the count, so they cannot destroy this obstacle.
		if (other.gameObject.tag == "machineGunBullet") {
			clashParticles.Play();
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}	

		// Skill contacts assign 3 instead of adding, so repeats change nothing, and the removal
		// waits for the next Update.
		if (other.gameObject.tag == "skillOneSmashCollider") {
			countBulletClash = 3;
			}
			if (other.gameObject.tag == "skillTwoSmashCollider") {
				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			countBulletClash = 3;
			clashSparkParticlesSpark.Play ();
			}
			if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider") {
				countBulletClash = 3;
				}

			if (other.gameObject.tag == "PlusOneLife") {

				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.hoveryCrashExplodedSounddEffect);
				countBulletClash = 3;
				// Turning off the other object's collider stops it from raising further trigger
				// events.
				other.gameObject.GetComponent<Collider>().enabled = false;
				// Runs once per enable: it spawns the explosion, ends the power-up, hides its
				// vehicle, particles, weapon renderer and extra-life colliders, and sets
				// PlayerController's startSkillDonutExplosionTimes back to 0.
				if (startSkillDonutExplosionTimes == 0) {
					OnePlusLifeColliderAnim.instance.callCRASHULTIMATE ();
					Instantiate (startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);
					startSkillDonutExplosionTimes = 1;
					InfiniteRunner.Game.PowerUpManager.instance.DeactivatePowerUp ();
					InfiniteRunner.Player.PlayerController.instance.powerUpParticlesFive.SetActive (false);
					InfiniteRunner.Game.PowerUpManager.hoveryActive = 0;
					InfiniteRunner.Game.PowerUpManager.instance.hoveryCircleBar.SetActive (false);
					InfiniteRunner.Player.PlayerController.instance.hoveryVehicle.SetActive (false);
					InfiniteRunner.Player.PlayerController.instance.defaulttWeapon.GetComponent<Renderer> ().enabled = false;
					InfiniteRunner.Player.PlayerController.instance.OnePlusLifeCollider.GetComponent<Collider>().enabled = false;
					InfiniteRunner.Player.PlayerController.instance.OnePlusLifeColliderSlider.GetComponent<Collider>().enabled = false;
					InfiniteRunner.Player.PlayerAnimation.instance.allowedChg = 1;
					InfiniteRunner.Player.PlayerController.instance.startSkillDonutExplosionTimes = 0;
					InfiniteRunner.Game.PowerUpManager.instance.audioStoppingLoop();
					InfiniteRunner.Player.ProjectileManager.instance.audioReplayLoop ();
				}

			}


	}

}
