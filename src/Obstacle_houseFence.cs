/*
 * Makes a fence obstacle breakable by arrows or by skills. Arrow hits add 3 to countBulletClash.
 * Update breaks the fence on the first frame the count is at least 3, hiding parentFence, turning
 * off its colliders and this object's and child1's colliders, and playing the wood particles.
 * Skill, BigToonerCollider and PlusOneLife hits break the fence at once through skillResult.
 * PlusOneLife also runs a one-time donut explosion and hovery power-up shutdown. Start and
 * OnDisable reset the counters, colliders and renderer together.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_houseFence : MonoBehaviour
{

    public ParticleSystem clashParticles;
    /// <summary>
    /// Arrow hit score; at 3 or more, Update breaks the fence, so a single counted arrow is enough.
    /// </summary>
    public int countBulletClash;
    /// <summary>
    /// Stays 0 until the first Update, so arrows that hit before the first frame are not counted.
    /// </summary>
    int startCountBulletClash;
    /// <summary>
    /// Set to 1 after Update breaks the fence, so the break sequence runs only once per reset;
    /// skillResult does not set it.
    /// </summary>
    public int exploded;
    public GameObject parentFence;
    public ParticleSystem clashSparkParticlesSpark;
    public ParticleSystem explodeWoords;
    public ParticleSystem startSkillDonutExplosion;
    public GameObject startSkillDonutExplosionPos;
    int startSkillDonutExplosionTimes = 0;


    Transform playerTransformCustom;
    /// <summary>
    /// A second object whose collider is switched along with this object's own collider.
    /// </summary>
    public Transform child1;

    //Start
	void Start () 
    {
        countBulletClash = 0;
        startCountBulletClash = 0;
        exploded = 0;
        SetAllCollidersStatus(true);
        transform.collider.enabled = true;
        child1.collider.enabled = true;
        startSkillDonutExplosionTimes = 0;
        parentFence.renderer.enabled = true;
	}
    // Disable (Set default values)
    void OnDisable()
    {
        // Clears the counters and restores every collider and the renderer, so the fence is
        // unbroken and counting from zero when it is enabled again.
        countBulletClash = 0;
        startCountBulletClash = 0;
        exploded = 0;
        SetAllCollidersStatus(true);
        transform.collider.enabled = true;
        child1.collider.enabled = true;
        parentFence.renderer.enabled = true;
        startSkillDonutExplosionTimes = 0;
    }
    // Update
    void Update()
    {
        playerTransformCustom = PlayerController.instance.transform;
        // Every frame after the first, arrow hits are counted.
        startCountBulletClash = 1;

        // Example: count 0, one arrow arrives, count becomes 3, and on the next frame 3 >= 3 with
        // exploded 0 breaks the fence and sets exploded to 1.
        if (countBulletClash >= 3 && exploded == 0)
        {
            SetAllCollidersStatus(false);
            parentFence.renderer.enabled = false;
            explodeWoords.Play();


            // Turning off these colliders also stops further arrows from triggering this object.
            transform.collider.enabled = false;
            child1.collider.enabled = false;

            exploded = 1;
        }

    }

    /// <summary>
    /// Breaks the fence at once with a sound, using the same steps as the Update break.
    /// </summary>
    public void skillResult()
    {
        AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        SetAllCollidersStatus(false);
        parentFence.renderer.enabled = false;
        explodeWoords.Play();

        transform.collider.enabled = false;
        child1.collider.enabled = false;

    }


    public void SetAllCollidersStatus(bool active)
    {
        // Only colliders on parentFence itself are toggled; this object and child1 are handled by
        // the callers.
        foreach (Collider aCol in parentFence.GetComponents<Collider>())
        {
            aCol.enabled = active;
        }
    }


    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Arrow")
        {

            // The hit sound plays only while the fence is below the break threshold.
            if (countBulletClash < 3)
            {
                AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
            }
            // An arrow that hits after the break adds nothing and shows no particles.
            if (exploded != 1)
            {
                clashParticles.Play();
                if (startCountBulletClash == 1)
                {
                    countBulletClash = countBulletClash + 3;
                }
            }
        }
        // Machine-gun bullets play feedback only and never change countBulletClash, so they cannot
        // break the fence.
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
        if ((other.gameObject.tag == "skillThreeSmashCollider")||
            (other.gameObject.tag == "BigToonerCollider"))
        {
            skillResult();
        }
        if (other.gameObject.tag == "PlusOneLife")
        {
            AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
            skillResult();
            other.gameObject.collider.enabled = false;
            // skillResult has already broken the fence; this guard limits only the donut explosion
            // and power-up shutdown to one run.
            if (startSkillDonutExplosionTimes == 0)
            {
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
