/*
 * Counts hits on a stone obstacle in countBulletClash and lets Update destroy it once the count
 * reaches 3. OnTriggerEnter only changes the count and plays sounds and particles. Update, polling
 * every frame, then turns off the colliders on myParent and on this object, hides the child
 * renderer and plays the explosion, with the exploded flag keeping this to one time. A PlusOneLife
 * contact also runs a one-time teardown of the player's power-up state. Start and OnDisable reset
 * the counters and flags and restore the colliders and the child renderer.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_Stone_Frog : MonoBehaviour {

	public ParticleSystem clashParticles;

	public ParticleSystem explodeNow;
	public int countBulletClash;
	/// <summary>
	/// Stays 0 until the first Update runs, so arrows that hit before that frame add nothing to
	/// countBulletClash.
	/// </summary>
	private int startCountBulletClash;
	
	private Transform playerTransformCustom;

	/// <summary>
	/// 0 while intact and 1 after Update has exploded the obstacle; this stops the explosion from
	/// replaying every frame while the count stays at 3 or more.
	/// </summary>
	public int exploded;

	public GameObject myParent;

	public GameObject child;

	public ParticleSystem clashSparkParticlesSpark;

	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	private int startSkillDonutExplosionTimes;

	// Use this for initialization
	void Start () {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		SetAllCollidersStatus (true);
		transform.collider.enabled = true;
		child.renderer.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}

	void OnDisable () {
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		SetAllCollidersStatus (true);
		transform.collider.enabled = true;
		// Shows the child renderer again after Update hid it, so a re-enabled obstacle is visible.
		child.renderer.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}

	// Update is called once per frame
	void Update () {
		playerTransformCustom = PlayerController.instance.transform;
		startCountBulletClash = 1;

			// Example: the count starts at 0 and one arrow adds 3. On the next frame 3 >= 3 and
			// exploded is 0, so the obstacle explodes and exploded becomes 1, which stops a
			// repeat.
			if (countBulletClash >= 3 && exploded == 0) {
				SetAllCollidersStatus (false);
				transform.collider.enabled = false;
				explodeNow.Play ();
				exploded = 1;
				child.renderer.enabled = false;
			}
	}

	public void SetAllCollidersStatus(bool active){
		// Only colliders on myParent itself are switched; with none attached, the loop does
		// nothing.
		Collider[] colliders = myParent.GetComponents<Collider> ();
		foreach (Collider cols in colliders) {
			cols.enabled = active;
		}
	}

	public void OnTriggerEnter( Collider other ) {
		if (other.gameObject.tag == "Arrow") {
			// The impact sound plays only while the count is still below the destroy threshold.
			if (countBulletClash < 3) {
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
			if ( exploded != 1 ) {
				clashParticles.Play ();
				if (startCountBulletClash == 1) {
					// Adding 3 reaches the threshold in one step, so after the first frame a
					// single arrow destroys the obstacle.
					countBulletClash = countBulletClash + 3;
				}
			}
		}
		// Machine-gun bullets never change the count, so they alone cannot destroy this obstacle.
		if (other.gameObject.tag == "machineGunBullet") {
			clashParticles.Play ();
				AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);

		}
		if (other.gameObject.tag == "skillOneSmashCollider") {
			// Setting the count to 3 instead of exploding here leaves the destruction to the next
			// Update.
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "skillTwoSmashCollider") {
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			countBulletClash = 3;
			clashSparkParticlesSpark.Play();
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "skillThreeSmashCollider") {
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "BigToonerCollider") {
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "PlusOneLife") {
			AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
			// Turning off the incoming collider keeps it from entering this trigger again.
			other.gameObject.collider.enabled = false;
			// Only the first PlusOneLife contact runs this teardown; later ones only set the count
			// and play the sounds.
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
