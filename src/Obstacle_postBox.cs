/*
 * Runs a post box obstacle that is destroyed only through its Update check. Player contact and
 * every smash-skill trigger set the hit counter to 3 instead of acting at once, and arrows add 3
 * per hit once the object has had an Update. When the counter reaches 3, the next Update turns off
 * myParent's colliders and its own, plays the explosion and deactivates myChild, once per reset.
 * Start and OnDisable switch colliders and myChild back on and zero the counters.
 */
using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

public class Obstacle_postBox : MonoBehaviour {
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public int countBulletClash;
	/// <summary>
	/// Arrow hits count only while this is 1, which the first Update after Start or OnDisable sets.
	/// </summary>
	int startCountBulletClash;
	Transform playerTransformCustom;
	public ParticleSystem clashSparkParticlesSpark;
	public int exploded;
	public GameObject myParent;
	public GameObject myChild;
	
	//skill 4
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Guard so the skill-4 shutdown block runs at most once until Start or OnDisable reset it.
	/// </summary>
	int startSkillDonutExplosionTimes;

	// Use this for initialization
	void Start () {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		
		SetAllCollidersStatus (true);

		//reset parent collider
		collider.enabled = true;
		//set child visible
		myChild.SetActive (true);

		startSkillDonutExplosionTimes = 0; //skill 4
	}
	/// <summary>
	/// Same reset as Start, so an object disabled after exploding comes back solid and visible.
	/// </summary>
	void OnDisable(){
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;

		SetAllCollidersStatus (true);
		
		//reset parent collider
		collider.enabled = true;
		//set child visible
		myChild.SetActive (true);

		startSkillDonutExplosionTimes = 0; //skill 4
	}
	
	// Update is called once per frame
	void Update () {
		playerTransformCustom = PlayerController.instance.transform;
		
		// Set each frame, which lets arrow hits count from the first Update onward.
		startCountBulletClash = 1;
		
		// Worked example: a skillOneSmashCollider hit sets the count to 3, and on the next frame
		// this block hides the box and stops it colliding; exploded = 1 blocks a repeat.
		if(countBulletClash >= 3 && exploded == 0)//init only once
		{
			SetAllCollidersStatus(false);
			collider.enabled = false;
			explodeNow.Play();
			exploded = 1;
			// Deactivating myChild is what hides the box, and Start or OnDisable reactivate it.
			myChild.SetActive(false);
		}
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
		
		if (other.gameObject.tag == "Player") {
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "Arrow") {
			
			// The hit sound plays only while the count is below 3, so arrows after the first
			// counting hit are silent.
			if(countBulletClash<3)
			{
				AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
			if(exploded!= 1)
			{
				clashParticles.Play ();
				if (startCountBulletClash == 1) {
					// Each counting arrow adds 3, so a single one reaches the threshold.
					countBulletClash+=3;
				}
			}
		}
		
		//machine gun hits obstacles
		if (other.gameObject.tag == "machineGunBullet") {
			clashParticles.Play ();
			AudioManager.instance.PlaySoundEffect (SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}
		
		//power up smash effect one
		if (other.gameObject.tag == "skillOneSmashCollider") {
			// Skill hits only set the counter here, and the destruction happens in the next
			// Update.
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		
		//power up smash effect two
		if (other.gameObject.tag == "skillTwoSmashCollider") {
			AudioManager.instance.PlaySoundEffect (SoundEffects.afterEffectElecticalShockWaveSoundEffect);

			countBulletClash = 3;
			clashSparkParticlesSpark.Play();
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		
		//power up smash effect three
		if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider") {
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		
		//power up smash effect four
		if (other.gameObject.tag == "PlusOneLife") {
			AudioManager.instance.PlaySoundEffect (SoundEffects.hoveryCrashExplodedSounddEffect);

			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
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
