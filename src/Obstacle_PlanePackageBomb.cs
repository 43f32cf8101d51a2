/*
 * Handles a bomb package that is destroyed only through its hit counter. Every damaging contact
 * (player, arrow, skill collider or PlusOneLife) sets or raises countBulletClash, and Update
 * carries out the explosion on the next frame. That explosion turns off the colliders on myParent
 * and this object, plays the blast, hides the two child meshes and sets explodedChild on the
 * grandparent's AirplaneTurn to 1. Start and OnDisable undo all of it, so a reused bomb starts
 * whole with explodedChild at 0.
 */
using UnityEngine;

public class Obstacle_PlanePackageBomb : MonoBehaviour 
{
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public int countBulletClash;
	/// <summary>
	/// Stays 0 until the first Update, so arrows landing before then make particles but add no
	/// count.
	/// </summary>
	int startCountBulletClash;
	Transform playerTransformCustom;
	public int exploded;
	public GameObject myParent;
	public GameObject childOne;
	public GameObject childTwo;
	public ParticleSystem clashSparkParticlesSpark;
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Limits the PlusOneLife shutdown to once per enable cycle.
	/// </summary>
	int startSkillDonutExplosionTimes;
	void Start () 
	{
		countBulletClash = 0; 
		startCountBulletClash = 0;
		exploded = 0;
		SetAllCollidersStatus (true);
		transform.collider.enabled = true;
		childOne.renderer.enabled = true;
		childTwo.renderer.enabled = true;
		transform.parent.parent.GetComponent<AirplaneTurn> ().explodedChild = 0;
		startSkillDonutExplosionTimes = 0;
	}
	
	void OnDisable()
	{
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		SetAllCollidersStatus (true);
		transform.collider.enabled = true;
		childOne.renderer.enabled = true;
		childTwo.renderer.enabled = true;
		transform.parent.parent.GetComponent<AirplaneTurn>().explodedChild = 0;
		startSkillDonutExplosionTimes = 0;
	}
	
	void Update () 
	{
		playerTransformCustom = InfiniteRunner.Player.PlayerController.instance.transform;
		startCountBulletClash =1;
		// Against a threshold of 3, one counted arrow adds 3, and player, skill and PlusOneLife
		// contacts set the count to exactly 3, so any one of them is enough. The exploded flag
		// stops this block from repeating.
		if(countBulletClash>=3 && exploded==0)
		{
			SetAllCollidersStatus (false);
			transform.collider.enabled = false;
			explodeNow.Play();
			exploded=1;
			// The bomb's look comes from childOne and childTwo; these are the only renderers this
			// script hides and restores.
			childOne.renderer.enabled = false;
			childTwo.renderer.enabled = false;
			transform.parent.parent.GetComponent<AirplaneTurn>().explodedChild = 1;
		}
	}
	public void SetAllCollidersStatus(bool active)
	{
		Collider[] colliders = myParent.GetComponents<Collider>();
		foreach(Collider currentCollider in colliders)
		{
			currentCollider.enabled = active;
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.tag == "Player")
		{
			countBulletClash=3;
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "Arrow")
		{
				// Evaluated before the increment: the first counted arrow sounds, and arrows after
				// the count reaches 3 do not.
				if(countBulletClash<3){
				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
				// After the explosion, arrows neither spark nor count.
				if(exploded!=1){
			clashParticles.Play();
			if(startCountBulletClash==1){
				countBulletClash +=3;
			}
				}
		}
		
		if (other.gameObject.tag == "machineGunBullet")
		{
			clashParticles.Play();
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}
		
		if (other.gameObject.tag == "skillOneSmashCollider")
		{
			// Skill contacts only set the count; the destruction itself waits for Update.
			countBulletClash=3;
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "skillTwoSmashCollider")
		{
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.afterEffectElecticalShockWaveSoundEffect);

			countBulletClash=3;
			clashSparkParticlesSpark.Play();
			// This branch plays two sound effects: the shock-wave one above and the default hit.
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider")
		{
			countBulletClash=3;
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "PlusOneLife")
		{
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.hoveryCrashExplodedSounddEffect);
			// There is no skillResult here, so PlusOneLife also goes through the counter and
			// explodes on the next Update.
			countBulletClash=3;
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
			// Stops the same PlusOneLife collider from triggering anything further.
			other.gameObject.collider.enabled = false;
			
			// Runs once until Start or OnDisable clears the guard, although every PlusOneLife
			// contact still sets the count.
			if(startSkillDonutExplosionTimes==0){
				
				// Play Custom Animation
				OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();
				
				// Instantiate of particle Donut Explosion
				Instantiate(startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);
				startSkillDonutExplosionTimes=1;
				InfiniteRunner.Game.PowerUpManager.instance.DeactivatePowerUp();
				InfiniteRunner.Player.PlayerController.instance.powerUpParticlesFive.SetActive(false);
				InfiniteRunner.Game.PowerUpManager.hoveryActive = 0;
				InfiniteRunner.Game.PowerUpManager.instance.hoveryCircleBar.SetActive(false);
				InfiniteRunner.Player.PlayerController.instance.hoveryVehicle.SetActive(false);
				InfiniteRunner.Player.PlayerController.instance.defaulttWeapon.renderer.enabled = false;
				
				//Turn off the additional Box collider as we don't need them any more.
				InfiniteRunner.Player.PlayerController.instance.OnePlusLifeCollider.collider.enabled = false;
				InfiniteRunner.Player.PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled = false;
				
				// Stop Hoovering Animation
				InfiniteRunner.Player.PlayerAnimation.instance.allowedChg = 1;
				// This resets a field of the same name on the player controller, apart from this
				// bomb's guard.
				InfiniteRunner.Player.PlayerController.instance.startSkillDonutExplosionTimes = 0;

				InfiniteRunner.Game.PowerUpManager.instance.audioStoppingLoop();
					InfiniteRunner.Player.ProjectileManager.instance.audioReplayLoop();

			}
		}
	}
}
