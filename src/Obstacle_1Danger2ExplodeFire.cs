/*
 * Two-part explosive obstacle that counts hits like Obstacle_1Blank: arrow hits after the first
 * Update add three, player contact forces the count to three, and Update then plays the fire and
 * smoke effects once and hides both child renderers. Skill and smash colliders call skillResult,
 * which plays the explosion, hides both children and disables the colliders on both children and
 * on this object. A PlusOneLife hit destroys only this obstacle and, once per activation, runs the
 * shared player power-up teardown. OnDisable stops the smoke and restores renderers, colliders and
 * counters.
 */
using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

public class Obstacle_1Danger2ExplodeFire : MonoBehaviour {
	
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem explodeNowSmoke;
	/// <summary>
	/// Counter; 3 or more triggers the explosion in Update.
	/// </summary>
	public int countBulletClash;
	/// <summary>
	/// Set to 1 by the first Update; until then Arrow hits do not raise the counter.
	/// </summary>
	int startCountBulletClash;
	Transform playerTransformCustom;
	public int exploded;
	public GameObject childOne;
	public GameObject childTwo;

	public ParticleSystem clashSparkParticlesSpark;

	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Gate so the PlusOneLife teardown and donut explosion spawn run once until OnDisable clears
	/// it.
	/// </summary>
	int startSkillDonutExplosionTimes;
	
	// Use this for initialization
	void Start () {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		childOne.renderer.enabled = true;
		childTwo.renderer.enabled = true;
		SetAllCollidersStatus (true);
		SetAllCollidersStatus2 (true);
		startSkillDonutExplosionTimes = 0;
	}

	/// <summary>
	/// Start runs only once per component, so this stops the smoke started in Update and re-enables
	/// this object's own collider for reuse.
	/// </summary>
	void OnDisable () {
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		explodeNowSmoke.Stop();
		childOne.renderer.enabled = true;
		childTwo.renderer.enabled = true;
		SetAllCollidersStatus (true);
		SetAllCollidersStatus2 (true);
		transform.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}
	
	// Update is called once per frame
	void Update () {

		playerTransformCustom = PlayerController.instance.transform;
		
		startCountBulletClash = 1;

		// Example: an Arrow hit after the first frame raises 0 to 3; the next Update plays both
		// effects and sets exploded to 1. This path hides the children but leaves every collider
		// enabled, unlike skillResult.
		if (countBulletClash >= 3) {
			if (exploded == 0) {
				this.explodeNow.Play ();
				this.explodeNowSmoke.Play();
				exploded = 1;
				childOne.renderer.enabled = false;
				childTwo.renderer.enabled = false;
			}
		}

	}

	/// <summary>
	/// Plays explodeNow without the smoke; the counter and exploded stay as they were.
	/// </summary>
	public void skillResult() {
		AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		SetAllCollidersStatus (false);
		SetAllCollidersStatus2 (false);
		this.explodeNow.Play ();
		childOne.renderer.enabled = false;
		childTwo.renderer.enabled = false;
		this.transform.collider.enabled = false;
	}

	public void SetAllCollidersStatus( bool active ) {
		foreach( Collider c in childOne.GetComponents<Collider>() ) {
			c.enabled = active;
		}
	}


	/// <summary>
	/// Same as SetAllCollidersStatus but for childTwo; in this class both are called together in
	/// Start, OnDisable and skillResult.
	/// </summary>
	public void SetAllCollidersStatus2( bool active ) {
		foreach( Collider c in childTwo.GetComponents<Collider>() ) {
			c.enabled = active;
		}
	}

	
	public void OnTriggerEnter (Collider other)
	{
		
		if (other.gameObject.tag == "Player") {
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		
		if (other.gameObject.tag == "Arrow"){

			// Sound only before the threshold; clash particles and counting stop once exploded is
			// 1.
			if (countBulletClash < 3) {
				AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
			}

			if (exploded != 1) {
				clashParticles.Play();
				if (startCountBulletClash == 1) {
					countBulletClash = countBulletClash + 3;
				}
			}
			
		}
		
		if (other.gameObject.tag == "machineGunBullet"){
			clashParticles.Play();
			AudioManager.instance.PlaySoundEffect (SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}
		
		if (other.gameObject.tag == "skillOneSmashCollider") {
			skillResult();
		}
		
		if (other.gameObject.tag == "skillTwoSmashCollider") {
			AudioManager.instance.PlaySoundEffect (SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			clashSparkParticlesSpark.Play ();
			skillResult();
		}
		
		if (other.gameObject.tag == "skillThreeSmashCollider") {

			skillResult();

		}
		if (other.gameObject.tag == "BigToonerCollider") {
			skillResult();
		}


		if (other.gameObject.tag == "PlusOneLife") {


			AudioManager.instance.PlaySoundEffect (SoundEffects.hoveryCrashExplodedSounddEffect);

			// No linked pieces are destroyed here, only this obstacle.
			skillResult();

			other.gameObject.collider.enabled = false;
			
			// First PlusOneLife hit only: spawns the donut explosion at its marker and resets the
			// hover power-up, weapon renderer, player colliders and audio loops.
			if (startSkillDonutExplosionTimes == 0) {
				OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();
				
				Instantiate (startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);
				
				startSkillDonutExplosionTimes = 1;

				PowerUpManager.instance.DeactivatePowerUp();

				PlayerController.instance.powerUpParticlesFive.SetActive (false);

				PowerUpManager.hoveryActive = 0;

				PowerUpManager.instance.hoveryCircleBar.SetActive (false);

				PlayerController.instance.hoveryVehicle.SetActive (false);

				PlayerController.instance.defaulttWeapon.renderer.enabled = false;
				PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
				PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;

				PlayerAnimation.instance.allowedChg = 1;

				PlayerController.instance.startSkillDonutExplosionTimes = 0;

				PowerUpManager.instance.audioStoppingLoop();
				ProjectileManager.instance.audioReplayLoop();
			}
			
		}
		
	}
}
