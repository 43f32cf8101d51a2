/*
 * Makes a barrel obstacle breakable. Trigger hits raise a hit counter, and Update explodes the
 * barrel once that counter reaches 3 by hiding its three child objects, switching off its
 * colliders and playing the explosion particles. Player contact and the skill colliders set the
 * counter straight to 3, while an arrow adds 3 only after the first Update has run. Start and
 * OnDisable both reset the counter, the exploded flag and the once-only crash flag, so a
 * re-enabled barrel starts whole.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_Barrel01 : MonoBehaviour {

	public ParticleSystem clashParticles;
    public ParticleSystem explodeNow;
    /// <summary>
    /// Hit score. Any value of 3 or more makes the next Update explode the barrel.
    /// </summary>
    public int countBulletClash = 0;
    /// <summary>
    /// Stays 0 until the first Update sets it to 1. Arrow hits add to the counter only once it is
    /// 1.
    /// </summary>
    private int startCountBulletClash = 0;
    private Transform playerTransformCustom;
    /// <summary>
    /// 0 while intact and 1 after Update has run the explosion, which keeps the explosion from
    /// playing twice.
    /// </summary>
    public int exploded;
    /// <summary>
    /// Object whose own colliders SetAllCollidersStatus switches on or off.
    /// </summary>
    public GameObject myParent;


    public GameObject childOne;
    public GameObject childTwo;
    public GameObject childThree;
    public ParticleSystem clashSparkParticlesSpark;
    public ParticleSystem startSkillDonutExplosion;
    public GameObject startSkillDonutExplosionPos;
    /// <summary>
    /// 0 until a PlusOneLife hit has run the crash sequence, then 1, so repeated PlusOneLife
    /// triggers spawn only one explosion per enable cycle.
    /// </summary>
    private int startSkillDonutExplosionTimes = 0;

    // Use this for initialization
    void Start()
    {
        countBulletClash = 0;
        startCountBulletClash = 0;
        exploded = 0;
        SetAllCollidersStatus(true);
        transform.collider.enabled = true;

        childOne.SetActive(true);
        childTwo.SetActive(true);
        childThree.SetActive(true);
        startSkillDonutExplosionTimes = 0;
    }

    void OnDisable()
    {
        // Unity calls Start only once per object, so this reset is what returns a disabled barrel
        // to an intact, collidable state when it is enabled again.
        startCountBulletClash = 0;
        countBulletClash = 0;
        exploded = 0;
        SetAllCollidersStatus(true);
        transform.collider.enabled = true;

        childOne.SetActive(true);
        childTwo.SetActive(true);
        childThree.SetActive(true);
        startSkillDonutExplosionTimes = 0;
    }

    // Update is called once per frame
    void Update()
    {
        playerTransformCustom = PlayerController.instance.transform;
        
        // Set every frame, so arrow hits count from the first Update onward.
        startCountBulletClash = 1;

        // Example: an arrow after the first frame raises the counter from 0 to 3, so the next
        // Update passes this test. The exploded flag then blocks a second run even if more hits
        // push the counter to 6.
        if (countBulletClash >= 3 && exploded == 0)
        {
            childOne.SetActive(false);
            childTwo.SetActive(false);
            childThree.SetActive(false);
            SetAllCollidersStatus(false);
            // The barrel's own collider is handled apart from the parent's colliders, so both are
            // switched off here.
            transform.collider.enabled = false;
            explodeNow.Play();
            exploded = 1;
        }
    }
    public void SetAllCollidersStatus(bool active)
    {
        // GetComponents returns only the colliders on myParent itself, not those on its children.
        foreach (Collider collider in myParent.GetComponents<Collider>())
        {
            collider.enabled = active;
        }
    }
    
	public void OnTriggerEnter (Collider other)
	{

        // Each tag check is a separate if, but an object has only one tag, so at most one branch
        // runs per call.
        if (other.gameObject.tag == "Player")
        {
                // Assigning rather than adding makes a touch reach the threshold at once, whatever
                // the earlier count.
                countBulletClash = 3;
                AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }


        if (other.gameObject.tag == "Arrow")
        {
            // The hit sound plays only while the counter is still below the threshold.
            if (countBulletClash < 3)
            {
                AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
            }
            if (exploded != 1)
            {
                clashParticles.Play();
                // Hits in the frame the barrel is enabled, before Update has run, show sparks but
                // add nothing.
                if (startCountBulletClash == 1)
                {
                    countBulletClash += 3;
                }
            }
        }

        // Machine-gun hits play effects but never change the counter, so on their own they cannot
        // explode the barrel.
        if (other.gameObject.tag == "machineGunBullet")
        {
            clashParticles.Play();
            AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
        }

        if (other.gameObject.tag == "skillOneSmashCollider")
        {
                countBulletClash = 3;
                AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }

        if (other.gameObject.tag == "skillTwoSmashCollider")
        {
                AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectElecticalShockWaveSoundEffect);
                countBulletClash = 3;
                clashSparkParticlesSpark.Play();
                AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }
        if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider")
        {
                countBulletClash = 3;
                AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }

        if (other.gameObject.tag == "PlusOneLife")
        {
            AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);

            countBulletClash = 3;
            AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
            // Switching off the other object's collider stops further trigger events from it, even
            // when the sequence below is skipped.
            other.gameObject.collider.enabled = false;
            // The sequence below runs once, until Start or OnDisable clears the flag.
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

                // Sets the player's field of the same name back to 0 after the sequence has run.
                PlayerController.instance.startSkillDonutExplosionTimes = 0;
                PowerUpManager.instance.audioStoppingLoop();
                ProjectileManager.instance.audioReplayLoop();
            }
        }

	}
}
