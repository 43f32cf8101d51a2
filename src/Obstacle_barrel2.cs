/*
 * Turns a barrel obstacle into a one-time explosion driven by trigger contacts. OnTriggerEnter
 * either changes countBulletClash or calls skillResult. Update turns a count of 3 or more into the
 * dark material, the blast and the smoke, and the exploded flag limits that to once. Skill and
 * power-up contacts go through skillResult instead, which hides the barrel and turns its colliders
 * off in the same call. OnDisable puts the material, colliders, renderer, particles and counters
 * back to their starting values so the barrel is whole when it is enabled again.
 */
using UnityEngine;

public class Obstacle_barrel2 : MonoBehaviour {

	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem explodeNowSmoke;
	public int countBulletClash;
	/// <summary>
	/// Arrow hits only add to the count while this is 1. It is 0 after Start and OnDisable and
	/// becomes 1 at the first Update, so an arrow trigger that arrives before that Update plays
	/// particles but counts nothing.
	/// </summary>
	private int startCountBulletClash;
	Transform playerTransformCustom;
	/// <summary>
	/// 0 until the Update explosion runs, then 1. It stops the explosion from repeating and stops
	/// arrow particles after the explosion.
	/// </summary>
	public int exploded;	
	public Material barrelNormal;
	public Material barrelDark;	
	public ParticleSystem clashSparkParticlesSpark;	
	public GameObject myParent;
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Guards the player-side clean-up in the PlusOneLife branch so it runs at most once until
	/// OnDisable sets this back to 0.
	/// </summary>
	int startSkillDonutExplosionTimes;

	void Start() {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		// The material goes on the parent object's Renderer, while the triggers arrive on this
		// object's collider.
		transform.parent.GetComponent<Renderer> ().material = barrelNormal;
		SetAllCollidersStatus (true);
		startSkillDonutExplosionTimes = 0;
	}

	/// <summary>
	/// Undoes both the Update explosion and skillResult. skillResult hid the parent renderer and
	/// disabled this collider, and Start does not re-enable them, so without these lines a
	/// re-enabled barrel would stay invisible and could not be hit.
	/// </summary>
	void OnDisable() {
		transform.parent.GetComponent<Renderer> ().material = barrelNormal;
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		explodeNowSmoke.Stop ();
		SetAllCollidersStatus (true);
		transform.parent.GetComponent<Renderer> ().enabled = true;
		transform.GetComponent<Collider> ().enabled = true;
		startSkillDonutExplosionTimes = 0;


	}

	void Update () {
		playerTransformCustom = InfiniteRunner.Player.PlayerController.instance.transform;
		// Set every frame, which arms arrow counting on the first Update after an enable.
		startCountBulletClash = 1;

		// The threshold is 3. One counted arrow adds 3 (0 becomes 3) and Player contact sets 3
		// directly, so either one explodes the barrel on the next Update after the trigger, not
		// inside it.
		if (countBulletClash >= 3 && exploded == 0) {
			transform.parent.GetComponent<Renderer> ().material = barrelDark;
			explodeNow.Play ();
			explodeNowSmoke.Play ();
			exploded = 1;
		}
	}

	/// <summary>
	/// Destroys the barrel at once without waiting for Update. It hides the parent renderer and
	/// turns off the parent's colliders and this one, so no further trigger reaches this component.
	/// It leaves countBulletClash and exploded untouched, so no smoke follows.
	/// </summary>
	public void skillResult(){
		InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		SetAllCollidersStatus (false);
		transform.parent.GetComponent<Renderer> ().material = barrelDark;
		explodeNow.Play ();
		transform.parent.GetComponent<Renderer> ().enabled = false;
		transform.GetComponent<Collider> ().enabled = false;
	}

	/// <summary>
	/// Toggles only the colliders on myParent itself, not those on its children.
	/// </summary>
	public void SetAllCollidersStatus(bool active)
	{
		foreach (Collider col in myParent.GetComponents<Collider> ()) {
			col.enabled = active;
		}
	}

	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			countBulletClash = 3;
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);		
		}
		if (other.gameObject.tag == "Arrow") {
			// The hit sound plays only while the barrel is still below the explosion threshold.
			if (countBulletClash < 3) {
				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
            if (exploded != 1)
            {
                clashParticles.Play();
            if (startCountBulletClash == 1) {
				countBulletClash += 3;
			}
			}
		}
				if (other.gameObject.tag == "machineGunBullet") {
					clashParticles.Play();
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
			}	
				
					if (other.gameObject.tag == "skillOneSmashCollider") {
							skillResult();
				}
				if (other.gameObject.tag == "skillTwoSmashCollider") {
							InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.afterEffectElecticalShockWaveSoundEffect);
					clashSparkParticlesSpark.Play();
					skillResult();
				}
				if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider") {
					skillResult ();
				}

			if (other.gameObject.tag == "PlusOneLife") {

				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.hoveryCrashExplodedSounddEffect);
				skillResult();
				// Turning off the other object's collider stops it from raising further trigger
				// events.
				other.gameObject.GetComponent<Collider>().enabled = false;
				// Runs once per enable. It spawns the explosion at startSkillDonutExplosionPos,
				// ends the active power-up, hides its vehicle, particles, weapon renderer and
				// extra-life colliders, and sets PlayerController's own
				// startSkillDonutExplosionTimes back to 0.
				if (startSkillDonutExplosionTimes == 0) {
					OnePlusLifeColliderAnim.instance.callCRASHULTIMATE ();
					Instantiate (startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);
					startSkillDonutExplosionTimes = 1;
					InfiniteRunner.Game.PowerUpManager.instance.DeactivatePowerUp ();
					InfiniteRunner.Player.PlayerController.instance.powerUpParticlesFive.SetActive (false);
					InfiniteRunner.Game.PowerUpManager.hoveryActive = 0;
					InfiniteRunner.Game.PowerUpManager.instance.hoveryCircleBar.SetActive (false);
					InfiniteRunner.Player.PlayerController.instance.hoveryVehicle.SetActive (false);
					InfiniteRunner.Player.PlayerController.instance.defaulttWeapon.GetComponent<Renderer> ().enabled = false;
					InfiniteRunner.Player.PlayerController.instance.OnePlusLifeCollider.GetComponent<Collider>().enabled = false;
					InfiniteRunner.Player.PlayerController.instance.OnePlusLifeColliderSlider.GetComponent<Collider>().enabled = false;
					InfiniteRunner.Player.PlayerAnimation.instance.allowedChg = 1;
					InfiniteRunner.Player.PlayerController.instance.startSkillDonutExplosionTimes = 0;
					InfiniteRunner.Game.PowerUpManager.instance.audioStoppingLoop();
					InfiniteRunner.Player.ProjectileManager.instance.audioReplayLoop ();
				}

			}

	}
}
