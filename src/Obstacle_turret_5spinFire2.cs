/*
 * Makes this spinning-fire turret obstacle break on hits from the player, with the reaction set by
 * trigger tag. OnTriggerEnter adds arrow hits to a counter, and Update tests that counter against
 * 3 every frame. At the threshold, Update zeroes the box colliders on myParent, plays the
 * explosion, swaps in the dark material and turns fireBlow off. Skill, big-collider and extra-life
 * tags call skillResult, which removes the turret on the spot. OnDisable restores the intact
 * state, because Start runs only once for the component.
 */
using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

public class Obstacle_turret_5spinFire2 : MonoBehaviour {
	
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;

	public GameObject fireBlow;
	/// <summary>
	/// Arrow score. Each counted arrow adds 3, so a single arrow meets Update's threshold of 3.
	/// </summary>
	public int countBulletClash;
	/// <summary>
	/// Becomes 1 on the first Update; arrows entering before that frame do not count.
	/// </summary>
	private int startCountBulletClash;
	private Transform playerTransformCustom;
	/// <summary>
	/// 1 after the arrow explosion, which stops it from running twice and freezes the counter.
	/// </summary>
	public int exploded;
	
	public Material barrelNormal;
	public Material barrelDark;
	public GameObject myParent;
	public GameObject bodyOne;
	public GameObject bodyTwo;
	
	/// <summary>
	/// Scratch vectors that SetAllCollidersStatus reuses for each box.
	/// </summary>
	Vector3 size;
	Vector3 center;

	public ParticleSystem clashSparkParticlesSpark;
	
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	
	/// <summary>
	/// 0 until a PlusOneLife hit runs the player teardown, then 1 until OnDisable resets it.
	/// </summary>
	private int startSkillDonutExplosionTimes;
	
	void Start () {
		
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		
		// Sets the intact state (normal material, full boxes, enabled colliders, fire on) that the
		// hit paths later undo.
		bodyOne.transform.renderer.material = barrelNormal;
		bodyTwo.transform.renderer.material = barrelNormal;
		SetAllCollidersStatus(true);
		fireBlow.SetActive(true);
		SetAllCollidersStatusSpecial(true);
		
		startSkillDonutExplosionTimes = 0;
		
	}
	
	/// <summary>
	/// Undoes both the arrow explosion and skillResult, including the renderers and own collider
	/// that Start never sets, so re-enabling gives an intact turret.
	/// </summary>
	void OnDisable()
	{
		
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		
		SetAllCollidersStatus(true);
		bodyOne.transform.renderer.material = barrelNormal;
		bodyTwo.transform.renderer.material = barrelNormal;
		fireBlow.SetActive(true);
		bodyOne.transform.renderer.enabled = true;
		bodyTwo.transform.renderer.enabled = true;
		SetAllCollidersStatusSpecial(true);
		
		transform.collider.enabled = true;
		
		startSkillDonutExplosionTimes = 0;
		
	}
	
	// Update is called once per frame
	void Update () {
		playerTransformCustom = PlayerController.instance.transform;
		
		// Counting of arrows starts only after this first frame.
		startCountBulletClash = 1;
		
		// Example: one counted arrow sets the count to 3, so the next frame runs this block once,
		// and exploded = 1 prevents a second run.
		if (countBulletClash >= 3 && exploded == 0)
		{
			// The boxes shrink to zero but their colliders stay enabled.
			SetAllCollidersStatus(false);
			
			explodeNow.Play();
			exploded = 1;
			bodyOne.transform.renderer.material = barrelDark;
			bodyTwo.transform.renderer.material = barrelDark;
			fireBlow.SetActive(false);
			
		}
		
	}

	/// <summary>
	/// Instant removal shared by every skill and power-up tag. It disables all colliders on
	/// myParent and this object's own collider, hides both bodies and plays the explosion. exploded
	/// is not set, so the arrow explosion in Update is not blocked.
	/// </summary>
	public void skillResult()
	{

		AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		SetAllCollidersStatusSpecial (false);

		explodeNow.Play();
		bodyOne.transform.renderer.enabled = false;
		bodyTwo.transform.renderer.enabled = false;
		transform.collider.enabled = false;

		fireBlow.SetActive (false);
	}
	
	
	public void SetAllCollidersStatusSpecial(bool active) {
		// Sets enabled on every collider on myParent, BoxColliders included, leaving their sizes
		// as they are.
		Collider[] allObjectColliders = myParent.GetComponents<Collider>();
		foreach (Collider c in allObjectColliders) {
			c.enabled = active;
		}
	}
	
	/// <summary>
	/// true gives the fixed box (center 0, 0.84, 0.81; size 0.49 by 0.26 by 2.03); false shrinks
	/// each box to zero size at its local origin.
	/// </summary>
	public void SetAllCollidersStatus(bool active){
		BoxCollider[] allObjectColliders = myParent.GetComponents<BoxCollider>();
		foreach (BoxCollider c in allObjectColliders) {
			
			if(active)
			{
				center = new Vector3(0f, 0.84f, 0.81f);
				c.center = center;
				
				size = new Vector3(0.49f, 0.26f, 2.03f);
				c.size = size;
			}
			else
			{
				center = new Vector3(0f, 0f, 0f);
				c.center = center;
				
				size = new Vector3(0f, 0f, 0f);
				c.size = size;
			}
			
			
			
		}
	}
	
	/// <summary>
	/// A single tag per object means at most one of these separate ifs runs for each contact.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.tag == "Arrow") 
		{
			// No sound once the threshold is met: after one counted arrow (count 3), later arrows
			// only spark.
			if(countBulletClash < 3)
			{	
				AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
			
			clashParticles.Play();
			// Skipped after exploding, or before Update has enabled counting.
			if(exploded != 1 && startCountBulletClash == 1)
			{
				countBulletClash = countBulletClash + 3;
			}
			
		}
		
		
		// Machine-gun bullets give particles and sound only; the counter never changes.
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
		
		if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider") 
		{
			skillResult();
		}
		
		if (other.gameObject.tag == "PlusOneLife") 
		{
			
			AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
			skillResult();
			
			// Turning off the incoming collider prevents repeat triggers from it.
			other.gameObject.collider.enabled = false;
			
			// Keeps the player-wide teardown below to once per enable of this turret.
			if(startSkillDonutExplosionTimes == 0)
			{
				
				OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();
				
				
				Instantiate(startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);
				
				
				startSkillDonutExplosionTimes = 1;
				
				
				
				// Ends the power-up and clears its particles, hover flag, hover bar and hover
				// vehicle. It then hides the default weapon, disables both extra-life colliders,
				// resets the player's explosion counter and swaps the audio loops.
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
				
				PowerUpManager.instance.audioStoppingLoop ();
				ProjectileManager.instance.audioReplayLoop ();
				
			}
		}
		
	}
	
}
