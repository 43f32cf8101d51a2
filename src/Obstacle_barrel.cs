/*
 * Lets a barrel obstacle be wrecked either gradually or at once. Hits by the player or arrows
 * raise countBulletClash, and the Update after it reaches 3 switches the parent to barrelDark and
 * plays explosion and smoke a single time, guarded by exploded. The barrel stays visible and solid
 * on this path. Skill contacts go through skillResult, which hides and disables the barrel
 * immediately. OnDisable resets material, visibility, colliders and counters, and a PlusOneLife
 * contact additionally ends the hover power-up once until that reset.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;


public class Obstacle_barrel : MonoBehaviour {



	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem explodeNowSmoke;
	public int countBulletClash;
	/// <summary>
	/// Update sets this to 1 each frame and resets clear it. Arrows add damage only while it is 1.
	/// </summary>
	private int startCountBulletClash;
	private Transform playerTransformCustom;
	public int exploded;
	public Material barrelNormal;
	public Material barrelDark;
    public ParticleSystem clashSparkParticlesSpark;
    public GameObject myParent;


    public ParticleSystem startSkillDonutExplosion;
    public GameObject startSkillDonutExplosionPos;
    /// <summary>
    /// Guards the PlusOneLife teardown so it runs only once between resets, which happen in Start
    /// and OnDisable.
    /// </summary>
    private int startSkillDonutExplosionTimes;

    void Start () {
		
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		transform.parent.renderer.material = barrelNormal;
		SetAllCollidersStatus (true);
        startSkillDonutExplosionTimes = 0;
    }

	void OnDisable(){
		// Restores the intact look that either explosion path replaced with barrelDark.
		transform.parent.renderer.material = barrelNormal;

		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		// Smoke from the counter path keeps playing until this stop.
		explodeNowSmoke.Stop ();
		SetAllCollidersStatus (true);
		
		transform.parent.renderer.enabled = true;
		collider.enabled = true;
        startSkillDonutExplosionTimes = 0;
    }
	
	// Update is called once per frame
	void Update () {

			playerTransformCustom = PlayerController.instance.transform;
			startCountBulletClash = 1;

			// Example: an arrow moves the counter from 0 to 3, and this frame darkens, explodes
			// and smokes. exploded then stays 1 until OnDisable.
			if (countBulletClash >= 3 && exploded == 0) {
				transform.parent.renderer.material = barrelDark;
				explodeNow.Play ();
				explodeNowSmoke.Play ();
				exploded = 1;
			}
		
	}

	/// <summary>
	/// Called from every skill and PlusOneLife branch. Unlike the counter path, it does not set
	/// exploded and plays no smoke.
	/// </summary>
	public void skillResult(){
        AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
 

        SetAllCollidersStatus (false);

			transform.parent.renderer.material = barrelDark;
        explodeNow.Play();
		transform.parent.renderer.enabled = false;
		collider.enabled = false;
	}

			public void SetAllCollidersStatus (bool active) {

        var colliders = myParent.GetComponents<Collider>();

        foreach (var col in colliders) {
            col.enabled = active;
        }
    }

    public void OnTriggerEnter (Collider other) {

		// Touching the player counts as a full hit, and the blast happens on the next Update.
		if (other.gameObject.tag == "Player") {
			countBulletClash = 3;
            AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }

		if (other.gameObject.tag == "Arrow") {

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
        // Machine-gun hits only give particles and sound; the counter is unchanged.
        if (other.gameObject.tag == "machineGunBullet")
        {
			clashParticles.Play();
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
        }
		if (other.gameObject.tag == "skillOneSmashCollider") {
            skillResult();
        }
        if (other.gameObject.tag == "skillTwoSmashCollider") {
            AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectElecticalShockWaveSoundEffect);

            clashSparkParticlesSpark.Play();
            skillResult();
        }
		if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider") {
            skillResult();
        }
        if (other.gameObject.tag == "PlusOneLife") {
			AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
            skillResult();
            other.gameObject.collider.enabled = false;

            // The power-up teardown runs only on the first PlusOneLife contact, while skillResult
            // above runs on every one.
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
