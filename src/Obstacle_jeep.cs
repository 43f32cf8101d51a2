/*
 * Controls a moving jeep obstacle through the VehicleJeepGold component on its parent. Arrow hits
 * add 3 to countBulletClash, and touching the Player sets it to 3. Update then, once, swaps in the
 * dark material, plays the explosion and smoke, and stops the vehicle. Skill, BigToonerCollider
 * and PlusOneLife hits call skillResult, which turns off the colliders, hides the parent object
 * and stops the vehicle at once. PlusOneLife also runs a one-time donut explosion and hovery
 * power-up shutdown. OnDisable puts the speed, material, colliders and visibility back.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_jeep : MonoBehaviour
{
    public ParticleSystem clashParticles;
    public ParticleSystem explodeNow;
    public ParticleSystem explodeNowSmoke;
    /// <summary>
    /// Hit score; at 3 or more, Update runs the explosion, so one counted arrow or a single Player
    /// contact is enough.
    /// </summary>
    public int countBulletClash;
    int startCountBulletClash;

    Transform playerTransformCustom;
    /// <summary>
    /// Set to 1 by the Update explosion to keep it from repeating; skillResult leaves it unchanged.
    /// </summary>
    public int exploded;
    public Material barrelNormal;
    public Material barrelDark;
    /// <summary>
    /// The object that receives the barrelNormal or barrelDark material, and the one skillResult
    /// deactivates.
    /// </summary>
    public GameObject parent;
    public ParticleSystem clashSparkParticlesSpark;
    public GameObject myParent;
    public GameObject myParentRoot;
    public ParticleSystem startSkillDonutExplosion;
    public GameObject startSkillDonutExplosionPos;
    int startSkillDonutExplosionTimes = 0;

    //Start
	void Start () 
    {
        countBulletClash = 0;
         startCountBulletClash = 0;
         exploded = 0;
        parent.transform.renderer.material = barrelNormal;
        // Resets the parent VehicleJeepGold speed to 30.
        transform.parent.GetComponent<VehicleJeepGold>().speedVehicle = 30f;
        SetAllCollidersStatus(true);
        startSkillDonutExplosionTimes = 0;
	}

    // Disable
    void OnDisable()
    {
        parent.transform.renderer.material = barrelNormal;
         startCountBulletClash = 0;
        countBulletClash = 0;
         exploded = 0;
        // Stops smoke left over from an earlier explosion so that a reused jeep does not appear
        // still burning.
        explodeNowSmoke.Stop();
        transform.parent.GetComponent<VehicleJeepGold>().speedVehicle = 30f;
        SetAllCollidersStatus(true);
        transform.collider.enabled = true;
        // This object's collider and the myParentRoot collider are restored here; Start does not
        // touch them.
        myParentRoot.collider.enabled = true;
        startSkillDonutExplosionTimes = 0;

        // Shows the object again in case skillResult deactivated it.
        parent.SetActive(true);
    }
    // Update
    void Update()
    {
        playerTransformCustom = PlayerController.instance.transform;
        startCountBulletClash = 1;

        // This path stops the jeep and darkens it but leaves its colliders on and the object
        // shown, unlike skillResult.
        if (countBulletClash >= 3 && exploded == 0)
        {

            parent.transform.renderer.material = barrelDark;
            explodeNow.Play();
            explodeNowSmoke.Play();
            exploded = 1;
            // A speed of 0 stops the jeep; OnDisable sets it back to 30.
            transform.parent.GetComponent<VehicleJeepGold>().speedVehicle = 0;
        }


    
    }

    public void skillResult()
    {
        AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        // Turns off colliders at three levels: myParentRoot, the colliders on myParent, and this
        // object's own.
        myParentRoot.collider.enabled = false;
        SetAllCollidersStatus(false);
        explodeNow.Play();
        transform.collider.enabled = false;
        parent.SetActive(false);
        transform.parent.GetComponent<VehicleJeepGold>().speedVehicle = 0;
    }

    public void SetAllCollidersStatus(bool active)
    {
        foreach (Collider aCol in myParent.GetComponents<Collider>())
        {
            aCol.enabled = active;
        }
    }


    public void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            // Player contact is counted directly instead of by arrows, so it is not delayed until
            // after the first Update.
            countBulletClash = 3;
            AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
        }

        if (other.gameObject.tag == "Arrow")
        {

            if (countBulletClash < 3)
            {
                AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
            }
            if (exploded != 1)
            {
                clashParticles.Play();
                if (startCountBulletClash == 1)
                {
                    // Example: count 0, one arrow after the first frame makes it 3, and the next
                    // Update explodes the jeep.
                    countBulletClash = countBulletClash + 3;
                }
            }
        }
        // Machine-gun bullets leave countBulletClash unchanged, so they never explode the jeep.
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
        if (other.gameObject.tag=="PlusOneLife")
        {
            AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
            skillResult();
            other.gameObject.collider.enabled = false;
            // The jeep is already destroyed by skillResult above; the guard only keeps the donut
            // explosion and power-up shutdown to one run per reset.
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
