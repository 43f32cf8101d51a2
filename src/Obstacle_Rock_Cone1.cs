/*
 * Handles trigger contacts on a rock obstacle. Arrow and machine-gun hits play one clash particle
 * system and a sound, and skill-two hits play sparks with their own sound. Skill-three, big-tooner
 * and PlusOneLife hits call skillResult, which turns off the colliders on myParent and on this
 * object, hides the parent transform's renderer and plays the explosion. A PlusOneLife hit also
 * resets the player's power-up state once, guarded by a private flag that OnDisable clears
 * together with restoring colliders and the renderer.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_Rock_Cone1 : MonoBehaviour {

	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;

	public ParticleSystem clashSparkParticlesSpark;

	public GameObject myParent;

	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Set to 1 after the first PlusOneLife teardown and back to 0 only in Start and OnDisable.
	/// </summary>
	private int startSkillDonutExplosionTimes;

	// Use this for initialization
	void Start () {
		SetAllCollidersStatus (true);
		startSkillDonutExplosionTimes = 0;
	}

	void OnDisable () {
		SetAllCollidersStatus (true);
		// Undoes the hiding done in skillResult, so the obstacle is visible again the next time it
		// is enabled.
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
		// Disabling this collider too stops further OnTriggerEnter calls on this object until
		// OnDisable restores it.
		transform.collider.enabled = false;
	}
	
	public void SetAllCollidersStatus(bool active){
		// Only colliders on myParent itself are touched; an empty array leaves the loop with
		// nothing to do.
		Collider[] colliders = myParent.GetComponents<Collider> ();
		foreach (Collider cols in colliders) {
			cols.enabled = active;
		}
	}

	public void OnTriggerEnter( Collider other ) {
		// Each contact carries one tag, so at most one of these separate if-blocks acts on it.
		if (other.gameObject.tag == "Arrow") {
			clashParticles.Play();
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "machineGunBullet") {
			clashParticles.Play ();
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}
		if (other.gameObject.tag == "skillOneSmashCollider") {
		}
		if (other.gameObject.tag == "skillTwoSmashCollider") {
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			clashSparkParticlesSpark.Play();
		}
		if (other.gameObject.tag == "skillThreeSmashCollider") {
			skillResult();
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "BigToonerCollider") {
			skillResult();
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "PlusOneLife") {
			AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
			skillResult();
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
			// Switching off the other object's collider keeps it from entering this trigger again.
			other.gameObject.collider.enabled = false;
			// Later PlusOneLife contacts skip this block; only the first one tears down the
			// power-up and spawns the explosion prefab.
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
