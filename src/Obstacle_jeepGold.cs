/*
 * Drives a destructible vehicle obstacle whose script sits under a VehicleJeepGreenGold parent.
 * Player contact or an arrow pushes the hit counter to 3, and on the next Update the material
 * turns dark, the explosion and smoke play, and the vehicle's speed drops to 0. Smash-skill
 * triggers call skillResult instead, which hides the object and switches its colliders off at
 * once. Start and OnDisable put the flags, material, colliders and the speed of 30 back, so an
 * instance is whole again when it is re-enabled.
 */
using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

public class Obstacle_jeepGold : MonoBehaviour {
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem explodeNowSmoke;
	public int countBulletClash;
	/// <summary>
	/// Arrow hits add to countBulletClash only while this is 1. Start and OnDisable set it to 0,
	/// and the first Update afterwards sets it to 1, so arrows landing before that frame do not
	/// count.
	/// </summary>
	int startCountBulletClash;
	Transform playerTransformCustom;
	public int exploded = 0;
	public Material barrelNormal;
	public Material barrelDark;
	public GameObject parent;
	public ParticleSystem clashSparkParticlesSpark;
	public GameObject myParent;

	public GameObject myParentRoot;
	
	//skill 4
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Guard so the skill-4 shutdown block in OnTriggerEnter runs at most once between resets, even
	/// if more than one PlusOneLife collider touches this object.
	/// </summary>
	int startSkillDonutExplosionTimes;

	// Use this for initialization
	void Start () {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		parent.transform.renderer.material = barrelNormal;

		transform.parent.GetComponent<VehicleJeepGreenGold>().speedVehicle = 30;
		SetAllCollidersStatus (true);

		startSkillDonutExplosionTimes = 0; //skill 4
	}
	//Reset values
	void OnDisable(){
		parent.transform.renderer.material = barrelNormal;
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		explodeNowSmoke.Stop ();
		transform.parent.GetComponent<VehicleJeepGreenGold>().speedVehicle = 30;
		SetAllCollidersStatus (true);
		
		//reset parent collider
		collider.enabled = true;
		// skillResult switches this root collider off, so it has to be switched back on here as
		// well; Start does not touch it.
		myParentRoot.collider.enabled = true;

		startSkillDonutExplosionTimes = 0; //skill 4
		
		//power up smash effect four
		parent.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		playerTransformCustom = PlayerController.instance.transform;
		
		// Set each frame, which lets arrow hits count from the first Update onward.
		startCountBulletClash = 1;
		
		// Worked example: one arrow after the first Update moves the count from 0 to 3, so here 3
		// >= 3 with exploded at 0 and the block runs; exploded = 1 keeps later frames from
		// replaying it.
		if(countBulletClash >= 3 && exploded == 0)//init only once
		{
			parent.transform.renderer.material = barrelDark;
			explodeNow.Play();
			explodeNowSmoke.Play();
			exploded = 1;
			// The vehicle stops here, and Start or OnDisable set the speed back to 30.
			transform.parent.GetComponent<VehicleJeepGreenGold>().speedVehicle = 0;

		}
	}
	//For Smashing
	public void skillResult()
	{
		// Destroys the obstacle right away without the counter: the root, own and myParent
		// colliders go off and parent is deactivated, while exploded stays 0, so the Update block
		// is not used.
		AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		myParentRoot.collider.enabled = false;
		SetAllCollidersStatus (false);
		explodeNow.Play ();
		collider.enabled = false;
		parent.SetActive (false);
		transform.parent.GetComponent<VehicleJeepGreenGold>().speedVehicle = 0;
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
			// Setting the count to 3 instead of acting here leaves the darkening and the stop to
			// the next Update.
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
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
			// First skill-4 hit since the last reset: it spawns the donut explosion at
			// startSkillDonutExplosionPos, turns off the hover power-up, its bar, vehicle and
			// weapon renderer and the player's PlusOneLife colliders, and switches the looping
			// audio back.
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
