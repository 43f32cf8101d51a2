/*
 * Handles a breakable fire hydrant in two ways. Player contact and arrows raise a hit counter that
 * Update turns into an explosion at 3, while skill collisions call skillResult to blow the hydrant
 * up in the same call. Both paths hide the parent's renderer and play the explosion. Only the
 * Update path starts the smoke and sets exploded, and only skillResult switches off the colliders.
 * Start and OnDisable restore the renderer, colliders and counters, so a re-enabled hydrant is
 * whole again.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_Firehydrant_red : MonoBehaviour {

	public ParticleSystem clashParticles;
    public ParticleSystem explodeNow;
    public ParticleSystem explodeNowSmoke;
    public int countBulletClash = 0;
    /// <summary>
    /// Becomes 1 on the first Update. Until then, arrow hits play sparks without raising the
    /// counter.
    /// </summary>
    private int startCountBulletClash = 0;
    private Transform playerTransformCustom;
    public ParticleSystem clashSparkParticlesSpark;
    /// <summary>
    /// Set to 1 when Update explodes the hydrant. skillResult leaves it unchanged.
    /// </summary>
    public int exploded;
    public GameObject myParent;
    public ParticleSystem startSkillDonutExplosion;
    public GameObject startSkillDonutExplosionPos;
    /// <summary>
    /// Guards the PlusOneLife crash sequence. At 0 the sequence can run once, and the flag then
    /// stays 1 until Start or OnDisable.
    /// </summary>
    private int startSkillDonutExplosionTimes = 0;

    // Use this for initialization
    void Start()
    {
        countBulletClash = 0;
        startCountBulletClash = 0;
        exploded = 0;
        transform.parent.renderer.enabled = true;
        SetAllCollidersStatus(true);
        startSkillDonutExplosionTimes = 0;
    }

    void OnDisable()
    {
        startCountBulletClash = 0;
        countBulletClash = 0;
        exploded = 0;
        // The smoke is stopped here because Update starts it on explosion and no other code in
        // this class stops it.
        explodeNowSmoke.Stop();
        SetAllCollidersStatus(true);
        transform.parent.renderer.enabled = true;
        transform.collider.enabled = true;
        startSkillDonutExplosionTimes = 0;
    }

    // Update is called once per frame
    void Update()
    {
        playerTransformCustom = PlayerController.instance.transform;
        
        startCountBulletClash = 1;

        // Example: after the first frame an arrow raises the counter from 0 to 3, so the next
        // Update passes this check. Once exploded is 1, more hits cannot replay the effects.
        if (countBulletClash >= 3 && exploded == 0)
        {
            transform.parent.renderer.enabled = false;
            explodeNow.Play();
            explodeNowSmoke.Play();
            exploded = 1;
        }
    }

    /// <summary>
    /// Destroys the hydrant at once without going through the counter. It plays the hit sound and
    /// the explosion, hides the parent's model and switches off both the parent's colliders and
    /// this object's own collider.
    /// </summary>
    public void skillResult()
    {

        AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        SetAllCollidersStatus(false);
        explodeNow.Play();
        transform.parent.renderer.enabled = false;
        transform.collider.enabled = false;

    }

    public void SetAllCollidersStatus(bool active)
    {
        // GetComponents covers only the colliders on myParent itself, not those on its children.
        foreach (Collider collider in myParent.GetComponents<Collider>())
        {
            collider.enabled = active;
        }
    }

	public void OnTriggerEnter (Collider other)
	{

        if (other.gameObject.tag == "Player")
        {
            // Player contact only sets the counter. The explosion happens on the next Update, and
            // the colliders stay on.
            countBulletClash = 3;
                AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }


        if (other.gameObject.tag == "Arrow")
        {
            // The sound plays only below the threshold, so arrows that hit an exploded hydrant
            // stay silent.
            if (countBulletClash < 3)
            {
                AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
            }
            if (exploded != 1)
            {
                clashParticles.Play();
                if (startCountBulletClash == 1)
                {
                    countBulletClash += 3;
                }
            }
        }
        // Machine-gun bullets never add to the counter, so on their own they cannot explode the
        // hydrant.
        if (other.gameObject.tag == "machineGunBullet")
        {
            clashParticles.Play();
            AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
        }

        if (other.gameObject.tag == "skillOneSmashCollider")
        {
            skillResult();
        }

        if (other.gameObject.tag == "skillTwoSmashCollider")
        {
                AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectElecticalShockWaveSoundEffect);
                clashSparkParticlesSpark.Play();

                skillResult();
        }
        if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider")
        {
            skillResult();
        }

        if (other.gameObject.tag == "PlusOneLife")
        {
            AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);

            skillResult();
            // Switched off before the once-only check, so this collider sends no more trigger
            // events even when the sequence is skipped.
            other.gameObject.collider.enabled = false;
            // Runs once per enable cycle, because the flag is cleared only in Start and OnDisable.
            if (startSkillDonutExplosionTimes == 0)
            {
                // plus life OnePlusLifeCollider Anim

                OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();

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
