/*
 * Destructible obstacle that counts hits and, once the count reaches three, plays an explosion,
 * hides its child mesh and turns off its colliders on the next Update. Arrow hits add three only
 * after the first Update, and touching the Player forces the count to three; skill and smash
 * colliders destroy it at once through skillResult. A PlusOneLife hit also destroys the five
 * linked Obstacle_1Blank_1Metal pieces and, once per activation, shuts down the player's power-up
 * state. Start and OnDisable reset the same fields so the obstacle is whole again when re-enabled.
 */
using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

public class Obstacle_1Blank : MonoBehaviour {

	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	/// <summary>
	/// Hit counter; any value of 3 or more triggers the explosion in Update.
	/// </summary>
	public int countBulletClash;
	/// <summary>
	/// Stays 0 until the first Update sets it to 1, so Arrow hits before that add nothing to
	/// countBulletClash.
	/// </summary>
	int startCountBulletClash;
	Transform playerTransformCustom;
	/// <summary>
	/// Latch of 0 or 1 so the explosion in Update plays only once per activation.
	/// </summary>
	public int exploded;
	public GameObject myParent;

	public GameObject child;

	public ParticleSystem clashSparkParticlesSpark;
	
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Gate so the PlusOneLife teardown runs once until OnDisable clears it.
	/// </summary>
	int startSkillDonutExplosionTimes;

	public Obstacle_1Blank_1Metal affectOther1;
	public Obstacle_1Blank_1Metal affectOther2;
	public Obstacle_1Blank_1Metal affectOther3;
	public Obstacle_1Blank_1Metal affectOther4;
	public Obstacle_1Blank_1Metal affectOther5;

	// Use this for initialization
	void Start () {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		SetAllCollidersStatus (true);
		transform.collider.enabled = true;
		child.renderer.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}

	/// <summary>
	/// Start runs only once per component, so this repeats its resets for when the object is
	/// enabled again.
	/// </summary>
	void OnDisable () {
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		SetAllCollidersStatus (true);
		transform.collider.enabled = true;
		child.renderer.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}

	// Update is called once per frame
	void Update () {

		playerTransformCustom = PlayerController.instance.transform;


		startCountBulletClash = 1;
		// Example: with the counter at 0, an Arrow hit after the first frame makes it 3 and the
		// next Update explodes; later frames see exploded at 1, so nothing replays.
		if (countBulletClash >= 3) {
			if (exploded == 0) {
				SetAllCollidersStatus(false);
				this.transform.collider.enabled = false;
				this.explodeNow.Play ();
				exploded = 1;
				child.renderer.enabled = false;
			}
		}

	}

	/// <summary>
	/// Immediate destruction used by skill colliders and by linked obstacles; it does not touch the
	/// counter or the exploded latch.
	/// </summary>
	public void skillResult() {
		AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		SetAllCollidersStatus (false);
		this.explodeNow.Play ();
		this.transform.collider.enabled = false;
		child.renderer.enabled = false;
	}

	public void SetAllCollidersStatus( bool active ) {
		foreach( Collider c in myParent.GetComponents<Collider>() ) {
			c.enabled = active;
		}
	}

	public void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "Player") {
			countBulletClash = 3;
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
		}

		if (other.gameObject.tag == "Arrow"){
			// The hit sound plays only while the obstacle is below the explode threshold.
			if (countBulletClash < 3) {
				AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
			if (exploded != 1) {
				clashParticles.Play();
				if (startCountBulletClash == 1) {
					countBulletClash = countBulletClash + 3;
				}
			}


		}


		if (other.gameObject.tag == "machineGunBullet"){
			clashParticles.Play();
			AudioManager.instance.PlaySoundEffect (SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}

		if (other.gameObject.tag == "skillOneSmashCollider") {
			skillResult();
		}
		
		if (other.gameObject.tag == "skillTwoSmashCollider") {
			AudioManager.instance.PlaySoundEffect (SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			clashSparkParticlesSpark.Play ();
			skillResult();
		}

		if (other.gameObject.tag == "skillThreeSmashCollider") {
			skillResult();
		}
		if (other.gameObject.tag == "BigToonerCollider") {
			skillResult();
		}


		// Linked pieces are destroyed first, then this one; disabling the incoming collider stops
		// it from raising more trigger events.
		if (other.gameObject.tag == "PlusOneLife") {
			AudioManager.instance.PlaySoundEffect (SoundEffects.hoveryCrashExplodedSounddEffect);

			affectOther1.skillResult();
			affectOther2.skillResult();
			affectOther3.skillResult();
			affectOther4.skillResult();
			affectOther5.skillResult();

			skillResult();

			other.gameObject.collider.enabled = false;

			
			// Only the first PlusOneLife hit per activation spawns the explosion effect, shuts
			// down the hover vehicle, power-up particles, weapon renderer and the player's
			// PlusOneLife colliders, then swaps the audio loops.
			if (startSkillDonutExplosionTimes == 0) {
				OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();
				
				Instantiate (startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);
				
				startSkillDonutExplosionTimes = 1;

				PowerUpManager.instance.DeactivatePowerUp();
				
				PlayerController.instance.powerUpParticlesFive.SetActive (false);
				
				PowerUpManager.hoveryActive = 0;
				
				PowerUpManager.instance.hoveryCircleBar.SetActive (false);
				
				PlayerController.instance.hoveryVehicle.SetActive (false);
				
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
