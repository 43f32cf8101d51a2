/*
 * Metal obstacle piece that never counts hits: arrows and machine-gun bullets only play clash
 * particles and sounds, while the skillTwo, skillThree and BigTooner colliders destroy it at once
 * through skillResult, which hides the parent renderer and disables its colliders. A PlusOneLife
 * hit destroys each non-null linked obstacle, then itself, and once per activation performs the
 * same player power-up teardown as Obstacle_1Blank. OnDisable restores renderer and colliders so a
 * re-enabled piece is whole.
 */
using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

public class Obstacle_1Blank_1Metal : MonoBehaviour {

	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public int exploded;
	public ParticleSystem clashSparkParticlesSpark;
	public GameObject myParent;

	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Gate for the once-per-activation PlusOneLife teardown; cleared in Start and OnDisable.
	/// </summary>
	int startSkillDonutExplosionTimes;

	/// <summary>
	/// Optional links; each is null-checked before use, so any of them can be left empty.
	/// </summary>
	public Obstacle_1Blank_1Metal affectOther1;
	public Obstacle_1Blank_1Metal affectOther2;
	public Obstacle_1Blank_1Metal affectOther3;
	public Obstacle_1Blank_1Metal affectOther4;
	public Obstacle_1Blank_1Metal affectOther5;
	public Obstacle_1Danger2ExplodeFire affectOther6;
	public Obstacle_1Blank affectOther7;
	
	// Use this for initialization
	void Start () {
		exploded = 0;
		SetAllCollidersStatus (true);
		startSkillDonutExplosionTimes = 0;
	}
	
	/// <summary>
	/// Start does not re-enable the parent renderer, so a piece hidden by skillResult is restored
	/// only by this reset.
	/// </summary>
	void OnDisable () {
		SetAllCollidersStatus (true);
		transform.parent.renderer.enabled = true;
		transform.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Does not cascade to the linked pieces, so two pieces that link each other cannot call back
	/// and forth.
	/// </summary>
	public void skillResult() {
		AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		SetAllCollidersStatus (false);
		this.explodeNow.Play ();
		transform.parent.renderer.enabled = false;
		this.transform.collider.enabled = false;
	}


	public void SetAllCollidersStatus( bool active ) {
		// Switches the colliders on myParent; this object's own collider is switched separately.
		foreach( Collider c in myParent.GetComponents<Collider>() ) {
			c.enabled = active;
		}
	}
	
	public void OnTriggerEnter (Collider other)
	{

		// No Player or skillOneSmashCollider branch exists here, so those contacts leave this
		// piece intact.
		if (other.gameObject.tag == "Arrow"){
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
			clashParticles.Play();
		}


		if (other.gameObject.tag == "machineGunBullet"){
			clashParticles.Play();
			AudioManager.instance.PlaySoundEffect (SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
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

			if (affectOther1 != null) {
				affectOther1.skillResult();
			}
			if (affectOther2 != null) {
				affectOther2.skillResult();
			}
			if (affectOther3 != null) {
				affectOther3.skillResult();
			}
			if (affectOther4 != null) {
				affectOther4.skillResult();
			}
			if (affectOther5 != null) {
				affectOther5.skillResult();
			}
			if (affectOther6 != null) {
				affectOther6.skillResult();
			}
			if (affectOther7 != null) {
				affectOther7.skillResult();
			}
			skillResult();
			
			// Disabling the incoming collider stops further trigger events from it on this or any
			// other obstacle.
			other.gameObject.collider.enabled = false;
			
			// The teardown writes the same shared singleton state as the Obstacle_1Blank branch,
			// step for step.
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
