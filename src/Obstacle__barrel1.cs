/*
 * Makes a barrel obstacle that can be destroyed along two paths. Player contact and arrows raise
 * countBulletClash, and the next Update that finds it at 3 or more darkens the parent's material
 * and plays the explosion and smoke once, leaving colliders and renderer as they are. Skill
 * contacts call skillResult instead, which at once darkens, explodes, hides the parent renderer
 * and disables all colliders. OnDisable undoes both paths and stops the smoke. A PlusOneLife
 * contact also ends the player's hover power-up once per reset.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;


public class Obstacle__barrel1 : MonoBehaviour {

	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	/// <summary>
	/// Played only by the counter path in Update and stopped in OnDisable. skillResult does not
	/// start it.
	/// </summary>
	public ParticleSystem explodeNowSmoke;
	public int countBulletClash;
	private int startCountBulletClash;
	private Transform playerTransformCustom;
	public int exploded;
	public Material barrelNormal;
	public Material barrelDark;
    public ParticleSystem clashSparkParticlesSpark;
    public GameObject myParent;

    //explode mine
    public ParticleSystem startSkillDonutExplosion;
    public GameObject startSkillDonutExplosionPos;
    private int startSkillDonutExplosionTimes;

    void Start () {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		// Start restores the material and the colliders on myParent, but the parent renderer and
		// this object's collider are re-enabled only in OnDisable.
		transform.parent.renderer.material = barrelNormal;
		SetAllCollidersStatus (true);
        startSkillDonutExplosionTimes = 0;
    }

	void OnDisable(){
		transform.parent.renderer.material = barrelNormal;

		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		explodeNowSmoke.Stop ();
		SetAllCollidersStatus (true);
		
		transform.parent.renderer.enabled = true;
		collider.enabled = true;
        startSkillDonutExplosionTimes = 0;
    }
	
	void Update () {

		playerTransformCustom = PlayerController.instance.transform;
		startCountBulletClash = 1;
		// Example: a Player-tagged contact sets the counter to 3, and this frame swaps in
		// barrelDark and plays explosion and smoke. exploded then keeps the branch from running
		// again.
		if (countBulletClash >= 3 && exploded == 0) {
			transform.parent.renderer.material = barrelDark;
			explodeNow.Play ();
			explodeNowSmoke.Play ();
			exploded = 1;
		}
	}
	
	/// <summary>
	/// Immediate destruction for skill contacts. It sets neither countBulletClash nor exploded, and
	/// disabling its own collider stops further OnTriggerEnter calls until OnDisable re-enables it.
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

        // Only colliders on myParent itself are switched, not those on its children.
        var colliders = myParent.GetComponents<Collider>();

        foreach (var col in colliders) {
            col.enabled = active;
        }
    }

    public void OnTriggerEnter (Collider other) {

		if (other.gameObject.tag == "Player") {
			countBulletClash = 3;
            AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }

		if (other.gameObject.tag == "Arrow") {
			// Silent once the counter has reached 3, though particles still play until Update sets
			// exploded.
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

		// Feedback only; machine-gun hits never change the counter.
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
            // skillResult runs on every PlusOneLife contact, before the once-only guard, so the
            // barrel is destroyed even when the teardown is skipped.
            skillResult();
            other.gameObject.collider.enabled = false;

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
