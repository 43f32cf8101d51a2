/*
 * Runs a moving obstacle whose speed is set on the VehicleJeepGreenGold component of its parent
 * transform. Player contact and arrow hits raise countBulletClash. Update turns a count of 3 or
 * more into a single explosion that darkens the material, plays the explosion and smoke, and stops
 * the vehicle. Skill tags and "PlusOneLife" skip the count and call skillResult, which disables
 * colliders, deactivates parent and stops the vehicle. OnDisable restores material, counters,
 * speed 30, colliders and parent.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_toonSportsCar : MonoBehaviour 
{
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem explodeNowSmoke;
	/// <summary>
	/// A value of 3 or more makes the next Update explode the car. One counted arrow adds 3, and
	/// player contact sets it to 3 directly.
	/// </summary>
	public int countBulletClash; //arrow hit numbers
	/// <summary>
	/// Stays 0 until the first Update after Start or re-enabling, so arrows that land before then
	/// add nothing to countBulletClash.
	/// </summary>
	private int startCountBulletClash;
	private Transform playerTransformCustom;
	/// <summary>
	/// Is 0 until Update explodes the car, then 1. It stops the explosion from repeating and stops
	/// arrow particles and counting. skillResult leaves it unchanged.
	/// </summary>
	public int exploded;
	public Material barrelNormal;
	public Material barrelDark;
	public GameObject parent;
	public ParticleSystem clashSparkParticlesSpark;
	public GameObject myParent;
	public GameObject myParentRoot;
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	private int startSkillDonutExplosionTimes;
	
	// Use this for initialization
	void Start () 
	{
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		parent.transform.renderer.material = barrelNormal;
		transform.parent.GetComponent<VehicleJeepGreenGold>().speedVehicle = 30;
		SetAllCollidersStatus(true);
		startSkillDonutExplosionTimes = 0;
	}
	
	void OnDisable()
	{
		parent.transform.renderer.material = barrelNormal;
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		explodeNowSmoke.Stop();
		transform.parent.GetComponent<VehicleJeepGreenGold>().speedVehicle = 30;
		SetAllCollidersStatus(true);
		transform.collider.enabled = true;
		myParentRoot.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
		parent.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		playerTransformCustom = PlayerController.instance.transform;
		
		// Because this is set every frame, arrow counting begins only after an Update has run.
		startCountBulletClash = 1;
		
		// Example: the count is 0, one arrow adds 3, and on the next frame 3 >= 3 with exploded 0,
		// so this runs once and exploded becomes 1.
		if (countBulletClash >= 3 && exploded == 0)
		{
			parent.transform.renderer.material = barrelDark;
			explodeNow.Play();
			explodeNowSmoke.Play();
			exploded = 1;
			// A speed of 0 halts the vehicle until OnDisable sets it back to 30.
			transform.parent.GetComponent<VehicleJeepGreenGold>().speedVehicle = 0;
		}
	}
	
	
	public void skillResult() //called by other skills and expledes
	{
		AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		myParentRoot.collider.enabled = false;
		SetAllCollidersStatus(false);
		explodeNow.Play();
		transform.collider.enabled = false;
		// Unlike the Update explosion, this hides the car by deactivating parent instead of
		// swapping in barrelDark.
		parent.SetActive(false);
		transform.parent.GetComponent<VehicleJeepGreenGold>().speedVehicle = 0;
	}
	public void SetAllCollidersStatus(bool active)
	{
		foreach (Collider col in myParent.GetComponents<Collider>())
		{
			col.enabled = active;
		}
	}
	
	public  void OnTriggerEnter (Collider other)
	{
		if( other.gameObject.tag == "Player") 
		{
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		
		if( other.gameObject.tag == "Arrow") 
		{
			// The hit sound stops once the count reaches 3. Particles and counting stop only when
			// exploded is 1, so two arrows in one frame take the count to 6.
			if (countBulletClash < 3)
			{
				AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
			if (exploded != 1)
			{
				clashParticles.Play();
				if(startCountBulletClash == 1)
				{
					countBulletClash += 3;
				}
			}
			
		}
		
		if( other.gameObject.tag == "machineGunBullet") 
		{
			clashParticles.Play();
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}
		
		if( other.gameObject.tag == "skillOneSmashCollider") 
		{
			skillResult();
		}
		
		if( other.gameObject.tag == "skillTwoSmashCollider")
		{
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			clashSparkParticlesSpark.Play();
			skillResult();
		}
		
		if( other.gameObject.tag == "skillThreeSmashCollider") 
		{
			skillResult();
		}
		
		if( other.gameObject.tag == "BigToonerCollider") 
		{
			skillResult();
		}
		
		if( other.gameObject.tag == "PlusOneLife") 
		{
			AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
			
			skillResult();
			other.gameObject.collider.enabled = false;
			if(startSkillDonutExplosionTimes == 0)
			{
				OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();
				Instantiate (startSkillDonutExplosion,startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);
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
