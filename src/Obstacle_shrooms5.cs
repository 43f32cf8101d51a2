/*
 * Turns a destructible obstacle's trigger contacts into effects. Arrow and machineGunBullet hits
 * only play clash particles and a sound. The skill tags and "PlusOneLife" all call skillResult,
 * which hides the parent's renderer, switches off this collider and myParent's colliders, and
 * plays the explosion. "PlusOneLife" also triggers a teardown of player and power-up state, once
 * per activation. Start and OnDisable put the visuals, colliders and guard back, so the obstacle
 * starts whole each time it is active.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_shrooms5 : MonoBehaviour 
{
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem clashSparkParticlesSpark;
	public GameObject myParent;

	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Is 0 while the "PlusOneLife" teardown may still run and 1 after it has. Only Start or
	/// OnDisable returns it to 0.
	/// </summary>
	private int startSkillDonutExplosionTimes;

	// Use this for initialization
	void Start () 
	{
		SetAllCollidersStatus(true);
		//parent collider for skill three- enemies fall same time.
		transform.parent.renderer.enabled = true;
		transform.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
		
	}
	
	void OnDisable()
	{
		SetAllCollidersStatus(true);
		//parent collider for skill three- enemies fall same time.
		transform.parent.renderer.enabled = true;
		transform.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Only renderer and collider flags change here, so OnDisable can undo it. There is no guard,
	/// so repeated calls replay the sound and particles.
	/// </summary>
	public void skillResult()
	{
		AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		SetAllCollidersStatus(false);
		//parent collider for skill three- enemies fall same time.
		transform.parent.renderer.enabled = false;
		transform.collider.enabled = false;
		explodeNow.Play();
	}
	public void SetAllCollidersStatus(bool active)
	{
		// Only colliders attached directly to myParent are affected; colliders on its children are
		// not.
		foreach (Collider col in myParent.GetComponents<Collider>())
		{
			col.enabled = active;
		}
	}
	
	public  void OnTriggerEnter (Collider other)
	{
		// These are independent ifs, but since the tag strings differ, a single contact matches at
		// most one of them.
		if( other.gameObject.tag == "Arrow") 
		{
			clashParticles.Play();
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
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
			
			// This part repeats on every "PlusOneLife" contact; the guarded block below does not.
			skillResult();
			other.gameObject.collider.enabled = false;
			// Example: the first contact sets this from 0 to 1 and runs the block, and a second
			// contact before OnDisable finds 1 and skips it.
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
