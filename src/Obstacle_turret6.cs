/*
 * Runs a destructible turret whose three body renderers, colliders and optional start particles
 * are switched together. Arrow hits add 3 to countBulletClash, and Update turns a count of 3 or
 * more into a single explosion. Skill tags and "PlusOneLife" reach the same hidden state
 * immediately through skillResult, which also plays a hit sound. A "PlusOneLife" hit also runs a
 * teardown of player and power-up state, once per activation. Start and OnDisable restore the
 * bodies, colliders, particles, counters and guard, so the turret is whole each time it becomes
 * active.
 */
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;


public class Obstacle_turret6 : MonoBehaviour 
{
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;

	/// <summary>
	/// Update explodes the turret once this reaches 3, which a single counted arrow does.
	/// </summary>
	public int countBulletClash; //arrow hit numbers
	/// <summary>
	/// Is 0 until the first Update runs, so arrows that arrive before then are not counted.
	/// </summary>
	private int startCountBulletClash;
	private Transform playerTransformCustom;
	
	/// <summary>
	/// Both start particle objects are optional; every use is null-checked, so either can be left
	/// unassigned.
	/// </summary>
	public GameObject startParticles;
	public GameObject startParticles2;
	public GameObject bodyOne;
	public GameObject bodyTwo;
	public GameObject bodyThree;
	/// <summary>
	/// Is set to 1 only by the explosion in Update. It stops that explosion from repeating and
	/// stops arrow particles and counting.
	/// </summary>
	public int exploded;
	public GameObject myParent;

	public ParticleSystem clashSparkParticlesSpark;
	
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	private int startSkillDonutExplosionTimes;
	
	// Use this for initialization
	void Start () 
	{
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		
		SetAllCollidersStatus(true);
		transform.collider.enabled = true;
		bodyOne.renderer.enabled = true;
		bodyTwo.renderer.enabled = true;
		bodyThree.renderer.enabled = true;
		if(startParticles != null)
		{
			startParticles.SetActive(true);
		}
		if(startParticles2 != null)
		{
			startParticles2.SetActive(true);
		}
		SetAllCollidersStatus(true);
		startSkillDonutExplosionTimes = 0;
	}
	
	void OnDisable()
	{
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		
		SetAllCollidersStatus(true);
		transform.collider.enabled = true;
		if(startParticles != null)
		{
			startParticles.SetActive(true);
		}
		if(startParticles2 != null)
		{
			startParticles2.SetActive(true);
		}
		bodyOne.renderer.enabled = true;
		bodyTwo.renderer.enabled = true;
		bodyThree.renderer.enabled = true;
		SetAllCollidersStatus(true);
		startSkillDonutExplosionTimes = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		playerTransformCustom = PlayerController.instance.transform;
		
		startCountBulletClash = 1;
		
		// Example: the count is 0, an arrow after the first frame makes it 3, and the next Update
		// sees 3 >= 3 with exploded 0, so it explodes once and sets exploded to 1.
		if (countBulletClash >= 3 && exploded == 0)
		{
			// Switches off renderers and colliders instead of deactivating the GameObject, so this
			// script keeps running and OnDisable can reverse every change.
			SetAllCollidersStatus(false);
			transform.collider.enabled = false;
			explodeNow.Play();
			exploded = 1;
			bodyOne.renderer.enabled = false;
			bodyTwo.renderer.enabled = false;
			bodyThree.renderer.enabled = false;
			if(startParticles != null)
			{
				startParticles.SetActive(false);
			}
			if(startParticles2 != null)
			{
				startParticles2.SetActive(false);
			}
		}
	}
	
	
	/// <summary>
	/// Reaches the same hidden state as the Update explosion, adds the hit sound, and leaves
	/// exploded and the count untouched.
	/// </summary>
	public void skillResult() //called by other skills and expledes
	{
		AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		SetAllCollidersStatus(false);
		explodeNow.Play();
		transform.collider.enabled = false;
		bodyOne.renderer.enabled = false;
		bodyTwo.renderer.enabled = false;
		bodyThree.renderer.enabled = false;
		if(startParticles != null)
		{
			startParticles.SetActive(false);
		}
		if(startParticles2 != null)
		{
			startParticles2.SetActive(false);
		}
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
		if( other.gameObject.tag == "Arrow") 
		{
			// The sound plays only while the count is below 3. Particles and the +3 depend on
			// exploded instead, so several arrows in one frame can each add 3.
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
			// The teardown below runs only while this is 0; the first pass sets it to 1 until
			// Start or OnDisable clears it.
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
