/*
 * Runs a destructible obstacle with two renderers: the parent's, normally barrelNormalBlue, and
 * the child's, normally barrelNormalGreen. Player contact or an arrow raises the hit counter to 3,
 * and on the next Update both renderers switch to barrelDark while the explosion and smoke play,
 * once per reset. Smash-skill triggers call skillResult, which hides both renderers and turns
 * colliders off right away. Start and OnDisable restore materials, renderers, colliders and
 * counters so the object can be reused after being disabled.
 */
using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

public class Obstacle_mailbox : MonoBehaviour {
	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem explodeNowSmoke;
	public int countBulletClash;
	/// <summary>
	/// Arrow hits count only while this is 1, which the first Update after Start or OnDisable sets.
	/// </summary>
	int startCountBulletClash;
	Transform playerTransformCustom;
	public int exploded = 0;
	public Material barrelNormalGreen;
	public Material barrelNormalBlue;
	public Material barrelDark;
	public GameObject child;
	public ParticleSystem clashSparkParticlesSpark;
	
	public GameObject myParent;
	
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
		transform.parent.renderer.material = barrelNormalBlue;
		child.transform.renderer.material = barrelNormalGreen;
		
		SetAllCollidersStatus (true);

		startSkillDonutExplosionTimes = 0; //skill 4
	}
	//Reset values
	void OnDisable(){
		transform.parent.renderer.material = barrelNormalBlue;
		child.transform.renderer.material = barrelNormalGreen;
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		explodeNowSmoke.Stop ();
		// skillResult hides both renderers, so they are turned back on here along with the
		// colliders.
		child.transform.renderer.enabled = true;

		SetAllCollidersStatus (true);
		transform.parent.renderer.enabled = true;
		//reset parent collider
		collider.enabled = true;

		startSkillDonutExplosionTimes = 0; //skill 4
	}
	
	// Update is called once per frame
	void Update () {
		playerTransformCustom = PlayerController.instance.transform;
		
		// Set each frame, which lets arrow hits count from the first Update onward.
		startCountBulletClash = 1;
		
		// Worked example: the player touches the box, the count becomes 3, and on this frame both
		// renderers go dark and the effects play; exploded = 1 stops a repeat.
		if(countBulletClash >= 3 && exploded == 0)//init only once
		{
			transform.parent.renderer.material = barrelDark;
			child.transform.renderer.material = barrelDark;
			explodeNow.Play();
			explodeNowSmoke.Play();
			exploded = 1;
		}
	}
	//For Smashing
	public void skillResult()
	{
		// Unlike the Update path, this hides the obstacle instead of leaving a dark wreck, and
		// leaves exploded at 0.
		AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		child.transform.renderer.enabled = false;
		SetAllCollidersStatus (false);
		// The dark material set here stays on the parent until OnDisable restores
		// barrelNormalBlue.
		transform.parent.renderer.material = barrelDark;
		explodeNow.Play ();
		transform.parent.renderer.enabled = false;
		collider.enabled = false;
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
			// Setting the count leaves the visible change to the next Update.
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
				// Each counting arrow adds 3, so a single one reaches the threshold.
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
				PowerUpManager.instance.audioStoppingLoop();
				ProjectileManager.instance.audioReplayLoop();
			}
		}
	}
}
