/*
 * Turns a destructible obstacle's trigger contacts into effects. Arrow and machineGunBullet hits
 * only play clash particles and a sound. Every skill tag and "PlusOneLife" go through skillResult,
 * which hides the parent's renderer, disables this collider and myParent's colliders, and plays
 * the explosion. A "PlusOneLife" hit also runs a teardown of player and power-up state, at most
 * once per activation. Start and OnDisable restore the visuals, colliders and guard, so the
 * obstacle is whole again whenever it becomes active.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;

public class Obstacle_shrooms3 : MonoBehaviour 
{
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem clashSparkParticlesSpark;
	public GameObject myParent;

	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Guards the "PlusOneLife" teardown: 0 lets it run, 1 blocks it until Start or OnDisable sets
	/// it back to 0.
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
	/// Hides the obstacle and makes it non-blocking without deactivating any GameObject. Nothing
	/// here is guarded, so every call replays the sound and the explosion.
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
		// GetComponents only returns the colliders on myParent itself, not those on its children.
		foreach (Collider col in myParent.GetComponents<Collider>())
		{
			col.enabled = active;
		}
	}

	public  void OnTriggerEnter (Collider other)
	{
		// The tag checks are separate ifs rather than else-ifs, but the strings all differ, so at
		// most one branch runs per contact.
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

			// skillResult and disabling the other object's collider run on every "PlusOneLife"
			// contact; only the block below is limited to once.
			skillResult();
			other.gameObject.collider.enabled = false;
			// The 0 to 1 switch makes the crash call, the spawned startSkillDonutExplosion copy
			// and the player and power-up resets happen once until the next reset.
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
