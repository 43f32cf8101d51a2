/*
 * Makes a stone obstacle destructible. OnTriggerEnter records contacts by tag, adding to or
 * setting countBulletClash and playing sounds and particles. The following Update sees the counter
 * at 3 or more and performs the explosion once, guarded by exploded. OnDisable restores the intact
 * state that Start sets up, so a re-enabled stone is whole again. A PlusOneLife contact also tears
 * down the player's hover power-up through shared singletons, at most once until the next reset.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;



public class Obstacle_Stone_FrogElectroLeft : MonoBehaviour {
	
		public ParticleSystem clashParticles;
		public ParticleSystem explodeNow;
		public int countBulletClash;
		/// <summary>
		/// Every Update sets this to 1 and resets set it to 0. Arrows only add damage while it is
		/// 1, so an arrow that lands before the first Update after a reset gives particles but no
		/// damage.
		/// </summary>
		private int startCountBulletClash;
		private Transform playerTransformCustom;
		/// <summary>
		/// 0 while intact and 1 once exploded, so Update does not replay explodeNow every frame
		/// while the counter stays at 3.
		/// </summary>
		public int exploded;
		public GameObject myParent;
		public GameObject child;
		public GameObject childParticle;
    public ParticleSystem clashSparkParticlesSpark;

    //explode mine
    public ParticleSystem startSkillDonutExplosion;
    public GameObject startSkillDonutExplosionPos;
    private int startSkillDonutExplosionTimes;
    void Start () {
		
		countBulletClash = 0;
		startCountBulletClash = 0;
			exploded = 0;
			SetAllCollidersStatus (true);
		collider.enabled = true;
			child.renderer.enabled = true;
			if (childParticle != null) {
				childParticle.SetActive (true);
			}
        startSkillDonutExplosionTimes = 0;
    }

    /// <summary>
    /// Start runs once per component, so this reset is what brings a re-enabled stone back intact.
    /// </summary>
    void OnDisable () {
				startCountBulletClash = 0;
				countBulletClash = 0;
			exploded = 0;
			SetAllCollidersStatus (true);
			collider.enabled = true;
			child.renderer.enabled = true;
			if (childParticle != null) {
				childParticle.SetActive (true);
			}
        startSkillDonutExplosionTimes = 0;
    }

    void Update () {
	
			playerTransformCustom = PlayerController.instance.transform;
			startCountBulletClash = 1;
			// Example: one arrow takes the counter from 0 to 3. This frame then disables all
			// colliders, plays explodeNow, hides the child and sets exploded, and the branch stays
			// closed until OnDisable.
			if (countBulletClash >= 3 && exploded == 0) {
				SetAllCollidersStatus (false);
				collider.enabled = false;
				explodeNow.Play ();
				exploded = 1;
				child.renderer.enabled = false;
				if (childParticle != null) {
					childParticle.SetActive (false);
				}
			}
		
	}

			public void SetAllCollidersStatus (bool active) {

        var colliders = myParent.GetComponents<Collider>();

        foreach (var col in colliders) {
            col.enabled = active;
        }
    }

    public void OnTriggerEnter (Collider other) {
	

		if (other.gameObject.tag == "Arrow") {
			// Once the counter is at 3, a further arrow is silent, though particles still play
			// until the explosion sets exploded.
			if (countBulletClash < 3) {
                AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
            }

            if (exploded != 1) {
				clashParticles.Play ();

				if (startCountBulletClash == 1) {
					countBulletClash += 3;
				}
			}
		}

        // Machine-gun hits give feedback only and never touch the counter, so they alone never
        // destroy the stone.
        if (other.gameObject.tag == "machineGunBullet")
        {
			clashParticles.Play();
            AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
        }
		if (other.gameObject.tag == "skillOneSmashCollider") {
            countBulletClash = 3;
            AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }
		if (other.gameObject.tag == "skillTwoSmashCollider") {
            AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectElecticalShockWaveSoundEffect);
            countBulletClash = 3;
            clashSparkParticlesSpark.Play();
            AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }

		if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider") {
            countBulletClash = 3;
            AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }

        if (other.gameObject.tag == "PlusOneLife") {
            AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
            countBulletClash = 3;
            AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
            // Turns off the colliding object's collider so it raises no further triggers.
            other.gameObject.collider.enabled = false;

            if (startSkillDonutExplosionTimes == 0)
            {
                OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();

                //instantiate explode
                Instantiate(startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);

                startSkillDonutExplosionTimes = 1;
                // Ends the hover power-up: it deactivates the power-up, clears hoveryActive and
                // hides its particles, circle bar, vehicle and the default weapon.
                PowerUpManager.instance.DeactivatePowerUp();
                PlayerController.instance.powerUpParticlesFive.SetActive(false);
                PowerUpManager.hoveryActive = 0;
                PowerUpManager.instance.hoveryCircleBar.SetActive(false);
                PlayerController.instance.hoveryVehicle.SetActive(false);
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
