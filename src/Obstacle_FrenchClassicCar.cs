/*
 * Turns a car obstacle into a destructible target: the player and arrows raise a hit counter, and
 * skill colliders destroy it at once. OnTriggerEnter only records player and arrow hits. Update
 * applies the explosion on a later frame by darkening the parent material and playing the blast
 * and smoke, while the car stays visible. Skill and PlusOneLife contacts call skillResult, which
 * hides the body and glass and switches off its colliders straight away. OnDisable switches every
 * renderer, collider and counter back, so a re-enabled car starts intact.
 */
using UnityEngine;

public class Obstacle_FrenchClassicCar : MonoBehaviour 
{
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem explodeNowSmoke;
	public int countBulletClash;
	/// <summary>
	/// Reset to 0 in Start and OnDisable and set to 1 by each Update, so arrows landing before a
	/// frame has run make particles but add nothing to countBulletClash.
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
	/// <summary>
	/// Becomes 1 once the PlusOneLife sequence has run and is cleared in Start and OnDisable.
	/// </summary>
	int startSkillDonutExplosionTimes;
	public GameObject carGlass;
	void Start () 
	{
		countBulletClash = 0; 
		startCountBulletClash = 0;
		exploded = 0;
		transform.parent.renderer.material = barrelNormal;
		startSkillDonutExplosionTimes = 0;

	}

	void OnDisable()
	{
		transform.parent.renderer.material = barrelNormal;
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		explodeNowSmoke.Stop();
		SetAllCollidersStatus (true);
		transform.parent.renderer.enabled = true;
		transform.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
		carGlass.renderer.enabled = true;
	}
	
	void Update () 
	{
		playerTransformCustom = InfiniteRunner.Player.PlayerController.instance.transform;
		startCountBulletClash =1;
		// Arrows add 3 against a threshold of 3, so one counted arrow gives 0+3=3 and the car
		// blows up on the next Update; the exploded flag keeps the effects from replaying while
		// the count stays at 3 or more.
		if(countBulletClash>=3 && exploded==0)
		{

			transform.parent.renderer.material = barrelDark;
			explodeNow.Play();
			explodeNowSmoke.Play();
			exploded=1;

		}
	}

	public void skillResult()
	{
		InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		SetAllCollidersStatus (false);
		transform.parent.renderer.material = barrelDark;
		explodeNow.Play();
		// Only the parent mesh, this collider and the glass are hidden or switched off here;
		// OnDisable turns all three back on.
		transform.parent.renderer.enabled = false;
		transform.collider.enabled = false;
		carGlass.renderer.enabled=false;
	}


	public void SetAllCollidersStatus(bool active)
	{
		// GetComponents on a GameObject returns only the colliders on myParent itself, not on its
		// children.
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
			// Player contact sets the counter straight to the threshold, so the explosion follows
			// on the next Update.
			countBulletClash=3;
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		}

		if (other.gameObject.tag == "Arrow")
		{
				// Tested before the increment, so the counted arrow that reaches 3 still plays the
				// sound, and arrows after that are silent.
				if(countBulletClash<3){
				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
			// After the explosion, arrows make no particles and add nothing.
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
			// Switching off the incoming collider keeps it from firing more triggers.
			other.gameObject.collider.enabled = false;
			// The guard is set right after the donut explosion is spawned, so a later PlusOneLife
			// contact still runs skillResult but skips the sequence.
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
				// This resets a field of the same name on the player controller, not this car's
				// guard.
				InfiniteRunner.Player.PlayerController.instance.startSkillDonutExplosionTimes = 0;
				InfiniteRunner.Game.PowerUpManager.instance.audioStoppingLoop();
					InfiniteRunner.Player.ProjectileManager.instance.audioReplayLoop();
			}
		}
		
	}

}
