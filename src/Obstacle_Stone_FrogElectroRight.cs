/*
 * Gives a stone obstacle a damage count in countBulletClash. OnTriggerEnter records the damage and
 * Update carries out the destruction later. When Update finds the counter at 3 or more and
 * exploded still 0, it disables the colliders, plays explodeNow and hides the child visuals, then
 * sets exploded so this happens only once. Start and OnDisable both restore colliders, visuals and
 * counters. A PlusOneLife contact destroys the stone and, on its first occurrence since the reset,
 * switches off the player's hover power-up across several managers.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;



public class Obstacle_Stone_FrogElectroRight : MonoBehaviour {
	
		public ParticleSystem clashParticles;
		public ParticleSystem explodeNow;
		/// <summary>
		/// Damage tally. Arrows add 3 and skill contacts set it to 3, and either is enough for one
		/// explosion.
		/// </summary>
		public int countBulletClash;
		/// <summary>
		/// Gate for arrow damage, opened by every Update and closed by Start and OnDisable. Arrows
		/// count only after a frame has run since the reset.
		/// </summary>
		private int startCountBulletClash;
		private Transform playerTransformCustom;
		public int exploded;
		public GameObject myParent;
		public GameObject child;
		public GameObject childParticle;
    public ParticleSystem clashSparkParticlesSpark;

    public ParticleSystem startSkillDonutExplosion;
    public GameObject startSkillDonutExplosionPos;
    /// <summary>
    /// Once-only flag for the PlusOneLife teardown: 0 after Start or OnDisable, 1 after the first
    /// such contact.
    /// </summary>
    private int startSkillDonutExplosionTimes;
    // Use this for initialization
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

    // Update is called once per frame
    void Update () {

			playerTransformCustom = PlayerController.instance.transform;
			startCountBulletClash = 1;

			// Example: skillOneSmashCollider sets the counter to 3, and the next frame passes this
			// test. From then on, exploded keeps it from passing again until OnDisable.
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

        // Only Collider components on myParent itself are switched, and child colliders keep their
        // state.
        var colliders = myParent.GetComponents<Collider>();

        foreach (var col in colliders) {
            col.enabled = active;
        }
    }

    public void OnTriggerEnter (Collider other) {
	

		if (other.gameObject.tag == "Arrow") {
			// The hit sound plays only while the counter is below 3, so extra arrows on a stone
			// already due to explode are silent.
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


        // Machine-gun bullets give particles and sound only. The counter is unchanged, so they
        // never destroy the stone.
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
            // Disables the colliding object's collider so it sends no further trigger contacts.
            other.gameObject.collider.enabled = false;

            // The power-up teardown below runs only on the first PlusOneLife contact since the
            // last reset. Later contacts still set the counter and play sounds.
            if (startSkillDonutExplosionTimes == 0)
            {
                OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();

                //instantiate explode
                Instantiate(startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);

                startSkillDonutExplosionTimes = 1;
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
