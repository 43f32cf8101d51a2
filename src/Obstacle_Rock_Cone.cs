/*
 * Handles trigger contacts on a rock obstacle. Arrow and machine-gun hits play three clash
 * particle systems and a sound. Skill-three, big-tooner and PlusOneLife hits call skillResult,
 * which disables the colliders on myParent and on this object, hides the parent transform's
 * renderer and plays the explosion. A PlusOneLife hit also runs a one-time teardown of the
 * player's power-up state through the singleton managers. OnDisable undoes the hiding and collider
 * changes and clears the once-flag, so the obstacle is whole again when next enabled.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_Rock_Cone : MonoBehaviour {

	public ParticleSystem clashParticles;
	public ParticleSystem clashParticles1;
	public ParticleSystem clashParticles2;

	public ParticleSystem explodeNow;

	public ParticleSystem clashSparkParticlesSpark;

	public GameObject myParent;

	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Once-flag for the PlusOneLife teardown: 0 lets it run, and 1 blocks it until Start or
	/// OnDisable sets it back to 0.
	/// </summary>
	private int startSkillDonutExplosionTimes;

	// Use this for initialization
	void Start () {
		SetAllCollidersStatus (true);
		startSkillDonutExplosionTimes = 0;
	}

	void OnDisable () {
		SetAllCollidersStatus (true);
		// Reverses skillResult, which hid this renderer; without it the obstacle would come back
		// invisible.
		transform.parent.renderer.enabled = true;
		transform.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}

	// Update is called once per frame
	void Update () {
	}

	//target destroyed
	public void skillResult(){
		SetAllCollidersStatus (false);

		//run explosions
		explodeNow.Play ();
		//hide meshes
		transform.parent.renderer.enabled = false;
		// With its own collider off, this object gets no more trigger callbacks until OnDisable
		// turns it back on.
		transform.collider.enabled = false;
	}
	
	public void SetAllCollidersStatus(bool active){
		// GetComponents reads only the colliders attached to myParent itself, not those on its
		// children; if there are none, the loop does nothing.
		Collider[] colliders = myParent.GetComponents<Collider> ();
		foreach (Collider cols in colliders) {
			cols.enabled = active;
		}
	}

	public void OnTriggerEnter( Collider other ) {
		// A GameObject has a single tag, so at most one of these independent branches runs per
		// contact.
		if (other.gameObject.tag == "Arrow") {
			clashParticles.Play();
			clashParticles1.Play ();
			clashParticles2.Play ();
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "machineGunBullet") {
			clashParticles.Play ();
			clashParticles1.Play ();
			clashParticles2.Play ();
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}
		if (other.gameObject.tag == "skillOneSmashCollider") {
		}
		if (other.gameObject.tag == "skillTwoSmashCollider") {
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			clashSparkParticlesSpark.Play();
		}
		if (other.gameObject.tag == "skillThreeSmashCollider") {
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
			skillResult();
		}
		if (other.gameObject.tag == "BigToonerCollider") {
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
			skillResult();
		}
		if (other.gameObject.tag == "PlusOneLife") {
			AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
			skillResult();
			// Turning off the incoming collider keeps that object from triggering this obstacle
			// again.
			other.gameObject.collider.enabled = false;
			// Repeat PlusOneLife contacts still get the sounds and skillResult, but the player
			// teardown below runs only on the first one.
			if (startSkillDonutExplosionTimes == 0) {
				OnePlusLifeColliderAnim.instance.callCRASHULTIMATE ();
				Instantiate(startSkillDonutExplosion,startSkillDonutExplosionPos.transform.position,startSkillDonutExplosionPos.transform.rotation);
				startSkillDonutExplosionTimes = 1;
				//particles stop
				//powerup disable
				PowerUpManager.instance.DeactivatePowerUp ();
				PlayerController.instance.powerUpParticlesFive.SetActive (false);
				PowerUpManager.hoveryActive = 0;
				PowerUpManager.instance.hoveryCircleBar.SetActive (false);
				PlayerController.instance.hoveryVehicle.SetActive (false);
				PlayerController.instance.defaulttWeapon.renderer.enabled = false;
				PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
				PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
				PlayerAnimation.instance.allowedChg = 1;
				PlayerController.instance.startSkillDonutExplosionTimes = 0;
				PowerUpManager.instance.audioStoppingLoop ();
				ProjectileManager.instance.audioReplayLoop();
			}
		}
	}
}
