/*
 * Controls one part of the same linked box group as Obstacle_NShapeBox. Arrows and machine-gun
 * bullets only give feedback: particles and a sound. Skill colliders call skillResult, which plays
 * the blast, hides the parent mesh and disables the colliders. A PlusOneLife contact brings the
 * group down by calling skillResult on eight links, five Obstacle_NShapeBox and three of this
 * type, then on itself, followed by a single power-up shutdown. OnDisable restores the mesh and
 * colliders for reuse.
 */
using UnityEngine;

public class Obstacle_NShapeExplode : MonoBehaviour 
{
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public int exploded;
	public ParticleSystem clashSparkParticlesSpark;
	public GameObject myParent;
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Becomes 1 after the PlusOneLife sequence and returns to 0 in Start and OnDisable.
	/// </summary>
	int startSkillDonutExplosionTimes;
	
	public Obstacle_NShapeBox affectOther1;
	public Obstacle_NShapeBox affectOther2;
	public Obstacle_NShapeBox affectOther3;
	public Obstacle_NShapeBox affectOther4;
	public Obstacle_NShapeBox affectOther5;

	public Obstacle_NShapeExplode affectOther6;
	public Obstacle_NShapeExplode affectOther7;
	public Obstacle_NShapeExplode affectOther8;
	void Start () 
	{
		exploded =0;
		SetAllCollidersStatus (true);
		startSkillDonutExplosionTimes = 0;
	}



	
	void OnDisable()
	{
		// Reverses skillResult: the colliders on myParent, the parent renderer and this object's
		// collider are all enabled again.
		SetAllCollidersStatus (true);
		transform.parent.renderer.enabled = true;
		transform.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}
	
	void Update () 
	{

	}
	
	public void skillResult()
	{
		InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		// The colliders go off first, so the destroyed part stops receiving trigger contacts.
		SetAllCollidersStatus (false);
		explodeNow.Play();
		transform.parent.renderer.enabled = false;
		transform.collider.enabled = false;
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

		// Without a counter, arrows and bullets cannot destroy this part; only skills or
		// PlusOneLife do.
		if (other.gameObject.tag == "Arrow")
		{
			clashParticles.Play();
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		
		if (other.gameObject.tag == "machineGunBullet")
		{
			clashParticles.Play();
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}
		
		if (other.gameObject.tag == "skillOneSmashCollider")
		{
			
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
			// All eight links are called with no check, so each must be assigned. They are
			// destroyed directly through skillResult, and their own OnTriggerEnter and shutdown
			// sequence do not run.
			affectOther1.skillResult();
			affectOther2.skillResult();
			affectOther3.skillResult();
			affectOther4.skillResult();
			affectOther5.skillResult();
			affectOther6.skillResult();
			affectOther7.skillResult();
			affectOther8.skillResult();
            skillResult();
			
			// This keeps the PlusOneLife collider from triggering other parts after the group is
			// destroyed.
			other.gameObject.collider.enabled = false;

			// The guard is set once the donut explosion is spawned, which limits the shutdown to
			// once per enable cycle.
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
				// This is the player controller's own field of this name, separate from this
				// part's guard.
				InfiniteRunner.Player.PlayerController.instance.startSkillDonutExplosionTimes = 0;

				InfiniteRunner.Game.PowerUpManager.instance.audioStoppingLoop();
					InfiniteRunner.Player.ProjectileManager.instance.audioReplayLoop();
			}

		}
		
	}
}
