/*
 * Handles trigger hits for a house obstacle by comparing the other object's tag against a fixed
 * set of strings. Projectile tags only play clash particles and a sound. Skill tags,
 * BigToonerCollider and PlusOneLife route into skillResult, which plays a sound, disables
 * colliders on myParent and on this object, hides the parent's renderer and plays explodeNow. A
 * PlusOneLife hit also spawns a donut explosion at a set marker and resets the player's power-up
 * objects, guarded by a counter that Start and OnDisable clear together with the colliders and
 * renderer.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_house4 : MonoBehaviour
{
    public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
    public ParticleSystem clashSparkParticlesSpark;
    public GameObject myParent;
    public ParticleSystem startSkillDonutExplosion;
    public GameObject startSkillDonutExplosionPos;
    /// <summary>
    /// Once-only guard for the PlusOneLife block: 0 lets the block run, and the block sets it to 1.
    /// </summary>
    int startSkillDonutExplosionTimes = 0;

    //Start
    void Start()
    {
        SetAllCollidersStatus(true);
        transform.parent.renderer.enabled = true;
        transform.collider.enabled = true;
        startSkillDonutExplosionTimes = 0;
    }

    // Disable (Set default values)
    void OnDisable()
    {
        // Puts the house back in its intact state when it is disabled, so it is already collidable
        // and visible when it is enabled again.
        SetAllCollidersStatus(true);
        transform.parent.renderer.enabled = true;
        transform.collider.enabled = true;
        startSkillDonutExplosionTimes = 0;
    }

    // Update
    void Update()
    {

    }

    /// <summary>
    /// The parent's renderer and this object's collider are both turned off, so a house that has
    /// exploded neither shows nor triggers again until it is reset.
    /// </summary>
    public void skillResult()
    {
        AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        SetAllCollidersStatus(false);
        transform.parent.renderer.enabled = false;
        transform.collider.enabled = false;
        explodeNow.Play();
    }

    /// <summary>
    /// Only the Collider components attached directly to myParent are changed; a true argument
    /// re-enables every one of them.
    /// </summary>
    public void SetAllCollidersStatus(bool active)
    {
        foreach (Collider aCol in myParent.GetComponents<Collider>())
        {
            aCol.enabled = active;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="Arrow")
        {
            clashParticles.Play();
            AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
        }
        if (other.gameObject.tag == "machineGunBullet")
        {
            clashParticles.Play();
            AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
        }
        if (other.gameObject.tag == "skillOneSmashCollider")
        {
            skillResult();
        }
        // Plays the shock-wave sound and spark particles on top of the shared destruction in
        // skillResult.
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
        // The other object's collider is disabled even when the guard below is already 1, so any
        // later contact still turns it off.
        if (other.gameObject.tag == "PlusOneLife")
        {
            AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
            skillResult();
            other.gameObject.collider.enabled = false;
            if (startSkillDonutExplosionTimes == 0)
            {
                OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();
                // Spawns a new copy of the donut explosion prefab at the marker's position and
                // rotation; it is not parented to this house.
                Instantiate(startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);
                startSkillDonutExplosionTimes = 1;


                InfiniteRunner.Game.PowerUpManager.instance.DeactivatePowerUp();
                PlayerController.instance.powerUpParticlesFive.SetActive(false);
                PowerUpManager.hoveryActive = 0;
                PowerUpManager.instance.hoveryCircleBar.SetActive(false);
                PlayerController.instance.hoveryVehicle.SetActive(false);
                PlayerController.instance.defaulttWeapon.renderer.enabled = false;
                PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
                PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
                // Sets PlayerAnimation.allowedChg to 1 and zeroes PlayerController's own donut
                // counter as part of ending the hovery state.
                PlayerAnimation.instance.allowedChg = 1;
                PlayerController.instance.startSkillDonutExplosionTimes = 0;
                PowerUpManager.instance.audioStoppingLoop();
                ProjectileManager.instance.audioReplayLoop();
            }
        }
        
    }
}
