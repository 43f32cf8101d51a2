/*
 * Runs a mushroom obstacle on which arrows and machine-gun bullets only play clashParticles and a
 * hit sound, with no damage kept. Smash-skill triggers call skillResult, which plays the
 * explosion, hides the parent renderer and turns off this collider and those on myParent. Start
 * and OnDisable switch renderer and colliders back on and clear the skill-4 guard, so a disabled
 * and re-enabled instance is whole again. On a PlusOneLife hit the hover power-up is also shut
 * down, at most once per reset.
 */
using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

public class Obstacle_shrooms14 : MonoBehaviour {
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem clashSparkParticlesSpark;
	public GameObject myParent;
	//skill 4
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Guard for the skill-4 shutdown block, cleared to 0 by Start and OnDisable.
	/// </summary>
	int startSkillDonutExplosionTimes;

	// Use this for initialization
	void Start () {
		//activate collider
		SetAllCollidersStatus (true);
		//reset parent mesh
		transform.parent.renderer.enabled = true;
		//reset parent collider
		collider.enabled = true;
		startSkillDonutExplosionTimes = 0; //skill 4
	}
	//Reset values
	void OnDisable(){
		//activate collider
		SetAllCollidersStatus (true);
		//reset parent mesh
		transform.parent.renderer.enabled = true;
		//reset parent collider
		collider.enabled = true;
		// Clearing the guard lets the next skill-4 hit after re-enabling run the shutdown block
		// again.
		startSkillDonutExplosionTimes = 0; //skill 4
	}
	
	// Update is called once per frame
	void Update () {

	}
	//For Smashing
	public void skillResult()
	{
		// Hides rather than darkens: the parent renderer and all colliders go off, so the player
		// passes through until OnDisable restores them.
		AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		SetAllCollidersStatus (false);
		transform.parent.renderer.enabled = false;
		collider.enabled = false;
		explodeNow.Play ();
	}
	
	//Collider set for obstacles and parent
	public void SetAllCollidersStatus(bool active)
	{
		// Only colliders on myParent itself are switched, not those on its children.
		foreach(Collider col in myParent.GetComponents<Collider>())
			
			col.enabled = active;
	}
	
	//simple collider logic
	public void OnTriggerEnter(Collider other) {
		
		// No counter is kept, so any number of arrow hits leave the mushroom standing.
		if (other.gameObject.tag == "Arrow") {
			clashParticles.Play ();
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		
		if (other.gameObject.tag == "machineGunBullet") {
			clashParticles.Play ();
			AudioManager.instance.PlaySoundEffect (SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}
		
		//power up smash effect one
		if (other.gameObject.tag == "skillOneSmashCollider") {
			skillResult();
		}
		
		//power up smash effect two
		if (other.gameObject.tag == "skillTwoSmashCollider") {
			AudioManager.instance.PlaySoundEffect (SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			clashSparkParticlesSpark.Play ();
			skillResult();
			
		}
		
		//power up smash effect three
		if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider") {
			skillResult();
		}
		
		//power up smash effect four
		if (other.gameObject.tag == "PlusOneLife") {
			AudioManager.instance.PlaySoundEffect (SoundEffects.hoveryCrashExplodedSounddEffect);
			
			skillResult();
			// Switching off the other object's collider keeps that same collider from entering
			// again.
			other.gameObject.collider.enabled = false;
			// First skill-4 hit since the last reset: it spawns the donut explosion, turns off the
			// hover power-up, its bar, vehicle and weapon renderer and the player's PlusOneLife
			// colliders, and switches the looping audio back.
			if(startSkillDonutExplosionTimes == 0)
			{
				OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();
				Instantiate(startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);//For Power Four
				startSkillDonutExplosionTimes = 1;
				PowerUpManager.instance.DeactivatePowerUp();
				PlayerController.instance.powerUpParticlesFive.SetActive(false);
				PowerUpManager.hoveryActive=0;
				PowerUpManager.instance.hoveryCircleBar.SetActive(false);
				PlayerController.instance.hoveryVehicle.SetActive(false);
				PlayerController.instance.defaulttWeapon.renderer.enabled = false;
				PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
				PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
				PlayerAnimation.instance.allowedChg=1;
				PlayerController.instance.startSkillDonutExplosionTimes=0;
				PowerUpManager.instance.audioStoppingLoop();
				ProjectileManager.instance.audioReplayLoop();
			}
		}
	}
}
