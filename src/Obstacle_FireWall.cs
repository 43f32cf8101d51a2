/*
 * Runs a fire wall obstacle that is put out rather than broken, with no hit counter. A hit from
 * the second or third skill collider, the BigToonerCollider or a PlusOneLife object stops the fire
 * particles, shows ground smoke and switches off the colliders in the same call. OnDisable
 * restores the colliders, hides the smoke and clears the once-only flag, so the wall can be
 * enabled again. A PlusOneLife hit also runs a one-time crash sequence that resets player and
 * power-up state through shared singleton instances.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_FireWall : MonoBehaviour {

    public ParticleSystem clashSparkParticlesSpark;
    public GameObject groundSmoke;
    public ParticleSystem fireWall;

    public GameObject myParent;
    public ParticleSystem startSkillDonutExplosion;
    public GameObject startSkillDonutExplosionPos;
    /// <summary>
    /// 0 until a PlusOneLife hit has run the crash sequence, then 1. Start and OnDisable set it
    /// back to 0.
    /// </summary>
    private int startSkillDonutExplosionTimes = 0;

    // Use this for initialization
    void Start()
    {
        groundSmoke.SetActive(false);
        startSkillDonutExplosionTimes = 0;
    }

    void OnDisable()
    {
        // Start runs only once per object, so this is where a re-enabled wall gets its colliders
        // back and its smoke hidden.
        transform.collider.enabled = true;
        SetAllCollidersStatus(true);
        groundSmoke.SetActive(false);
        fireWall.Stop();
        startSkillDonutExplosionTimes = 0;
    }

    public void SetAllCollidersStatus(bool active)
    {
        // Only colliders on myParent itself are changed. The wall's own collider is set separately
        // through transform.collider.
        foreach (Collider collider in myParent.GetComponents<Collider>())
        {
            collider.enabled = active;
        }
    }


    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Arrow")
        {

        }

        if (other.gameObject.tag == "machineGunBullet")
        {

        }

        if (other.gameObject.tag == "skillOneSmashCollider")
        {

        }

        if (other.gameObject.tag == "skillTwoSmashCollider")
        {
            AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectElecticalShockWaveSoundEffect);

            // The wall reacts in this call instead of waiting for an Update check, so it stops
            // blocking at once.
            fireWall.Stop();
            groundSmoke.SetActive(true);
            clashSparkParticlesSpark.Play();
            transform.collider.enabled = false;
            SetAllCollidersStatus(false);
        }
        // Does the same as the branch above, but without the shock-wave sound and spark particles.
        if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider")
        {
            fireWall.Stop();
            groundSmoke.SetActive(true);
            transform.collider.enabled = false;
            SetAllCollidersStatus(false);
        }

        if (other.gameObject.tag == "PlusOneLife")
        {
            AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);

            fireWall.Stop();
            groundSmoke.SetActive(true);
            transform.collider.enabled = false;
            SetAllCollidersStatus(false);
            // The other object's collider is switched off before the once-only check, so it sends
            // no more trigger events even when the sequence is skipped.
            other.gameObject.collider.enabled = false;
            // If several PlusOneLife triggers arrive before a reset, only the first spawns the
            // explosion and clears the power-up state.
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
