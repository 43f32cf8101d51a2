/*
 * Handles a package carried by an airplane obstacle and reports skill destruction to the
 * AirplaneTurn on its grandparent through explodedChild. Player contact and counted arrows push
 * countBulletClash to the threshold. Update then plays the blast and smoke and darkens myParent's
 * material, leaving the package visible. Skill and PlusOneLife contacts call skillResult instead,
 * which hides the parent mesh, turns off the colliders and sets explodedChild to 1. Start and
 * OnDisable reset the counters, material, colliders and explodedChild.
 */
using UnityEngine;

public class Obstacle_PlanePackage : MonoBehaviour 
{
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem explodeNowSmoke;
	public int countBulletClash;
	/// <summary>
	/// Reset to 0 in Start and OnDisable and set to 1 by each Update, so arrows count only once a
	/// frame has run.
	/// </summary>
	int startCountBulletClash;
	Transform playerTransformCustom;
	public int exploded;
	public Material barrelNormal;
	public Material barrelDark;
	public ParticleSystem clashSparkParticlesSpark;
	public GameObject myParent;
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	int startSkillDonutExplosionTimes;
	
	void Start () 
	{
		countBulletClash = 0; 
		startCountBulletClash = 0;
		exploded = 0;
		myParent.renderer.material = barrelNormal;
		SetAllCollidersStatus (true);
		startSkillDonutExplosionTimes = 0;
		// This needs an AirplaneTurn on transform.parent.parent. It is 0 here and in OnDisable,
		// and 1 only after skillResult.
		transform.parent.parent.GetComponent<AirplaneTurn> ().explodedChild = 0;
	}
	
	void OnDisable()
	{
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		explodeNowSmoke.Stop();
		myParent.renderer.material = barrelNormal;
		SetAllCollidersStatus (true);
		transform.parent.renderer.enabled = true;
		transform.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
		transform.parent.parent.GetComponent<AirplaneTurn>().explodedChild = 0;

	}
	
	void Update () 
	{
		playerTransformCustom = InfiniteRunner.Player.PlayerController.instance.transform;
		startCountBulletClash =1;
		// One counted arrow gives 0+3=3, so the blast fires on the next frame. This path leaves
		// explodedChild at 0 and the renderer and colliders on.
		if(countBulletClash>=3 && exploded==0)
		{
			
			explodeNow.Play();
			explodeNowSmoke.Play();
			exploded=1;
			// This darkens myParent's material, while skillResult darkens transform.parent's.
			myParent.renderer.material = barrelDark;
		}
	}

	public void skillResult()
	{
		InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		SetAllCollidersStatus (false);
		transform.parent.renderer.material = barrelDark;
		explodeNow.Play();
		transform.parent.renderer.enabled = false;
		transform.collider.enabled = false;
		// This tells the grandparent's AirplaneTurn that the package went through skillResult;
		// Start and OnDisable put it back to 0.
		transform.parent.parent.GetComponent<AirplaneTurn>().explodedChild = 1;
	}
	public void SetAllCollidersStatus(bool active)
	{
		// Only colliders on myParent itself are switched; this object's collider is handled by
		// skillResult and OnDisable.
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
			// Checked before the increment, so the arrow that reaches 3 still sounds, and later
			// arrows are silent.
			if(countBulletClash<3){
				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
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
		
		// Here skill one destroys the package, unlike the N-shape parts.
		if (other.gameObject.tag == "skillOneSmashCollider")
		{
			skillResult();
			
		}
		if (other.gameObject.tag == "skillTwoSmashCollider")
		{
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.afterEffectElecticalShockWaveSoundEffect);

			clashSparkParticlesSpark.Play();
			skillResult();
		}
		if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider")
		{
			skillResult();
			
		}
		if (other.gameObject.tag == "PlusOneLife")
		{
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.hoveryCrashExplodedSounddEffect);
			skillResult();
			// Keeps the PlusOneLife collider from triggering anything else.
			other.gameObject.collider.enabled = false;
			// The guard limits the shutdown to once until Start or OnDisable clears it;
			// skillResult above still runs on every contact.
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

				InfiniteRunner.Player.PlayerController.instance.startSkillDonutExplosionTimes = 0;
				InfiniteRunner.Game.PowerUpManager.instance.audioStoppingLoop();
				InfiniteRunner.Player.ProjectileManager.instance.audioReplayLoop();
			}
		}
		
	}

}
