/*
 * Runs a multi-barrel obstacle whose six child objects vanish together when it explodes. Every hit
 * route, including the skill and power-up tags, only writes countBulletClash. The explosion itself
 * happens in Update once the count reaches 3: it plays the blast, turns off the colliders on
 * myParent and on this object, deactivates the six children and sets exploded. Start and OnDisable
 * restore the colliders, children and counters, so the group is whole again when it is enabled.
 */
using UnityEngine;

public class Obstacle_barrelMulti : MonoBehaviour {

	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public int countBulletClash;
	/// <summary>
	/// Arrow hits only add to the count while this is 1. Start and OnDisable set it to 0 and every
	/// Update sets it to 1, so arrows that trigger before the first Update after an enable are not
	/// counted.
	/// </summary>
	private int startCountBulletClash;
	Transform playerTransformCustom;
	/// <summary>
	/// Becomes 1 when Update explodes the group. It keeps the explosion from repeating while
	/// countBulletClash stays at 3 or more.
	/// </summary>
	public int exploded;

	public GameObject myParent;
	public GameObject childOne;
	public GameObject childTwo;
	public GameObject childThree;
	public GameObject childFour;
	public GameObject childFive;
	public GameObject childSix;
	public ParticleSystem clashSparkParticlesSpark;
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Makes the PlusOneLife clean-up run at most once between resets to 0 in Start and OnDisable.
	/// </summary>
	int startSkillDonutExplosionTimes;

	void Start() {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		// Start re-enables everything the explosion turns off, the same as OnDisable, so either
		// path leaves the group intact.
		SetAllCollidersStatus (true);
		transform.GetComponent<Collider> ().enabled = true;
		childOne.SetActive (true);
		childTwo.SetActive (true);
		childThree.SetActive (true);
		childFour.SetActive (true);
		childFive.SetActive (true);
		childSix.SetActive (true);
		startSkillDonutExplosionTimes = 0;
	}
	/// <summary>
	/// Reverses the Update explosion. Without reactivating the six children and the colliders, a
	/// re-enabled group would stay invisible and could not be hit.
	/// </summary>
	void OnDisable() {

		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		SetAllCollidersStatus (true);
		transform.GetComponent<Collider> ().enabled = true;
		childOne.SetActive (true);
		childTwo.SetActive (true);
		childThree.SetActive (true);
		childFour.SetActive (true);
		childFive.SetActive (true);
		childSix.SetActive (true);
		startSkillDonutExplosionTimes = 0;

	}

	void Update () {
		playerTransformCustom = InfiniteRunner.Player.PlayerController.instance.transform;
		// Set every frame, which arms arrow counting once the object has run its first Update.
		startCountBulletClash = 1;

		// This class has no skillResult, so skill hits also wait for this check. The group
		// disappears on the next Update after the trigger, not during it.
		if (countBulletClash >= 3 && exploded == 0) {
			// With this collider off, OnTriggerEnter stops firing here. exploded keeps the branch
			// from running again even though the count stays at 3 or more.
			SetAllCollidersStatus (false);
			transform.GetComponent<Collider> ().enabled = false;
			explodeNow.Play ();
			exploded = 1;
			childOne.SetActive (false);
			childTwo.SetActive (false);
			childThree.SetActive (false);
			childFour.SetActive (false);
			childFive.SetActive (false);
			childSix.SetActive (false);
		}
	}
		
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
			// The ordinary hit sound plays only while the count is still below the threshold.
			if (countBulletClash < 3) {
				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
            if (exploded != 1)
            {
                clashParticles.Play();
            // A counted arrow takes the count from 0 to 3, so one arrow is enough to explode the
            // group.
            if (startCountBulletClash == 1) {
				countBulletClash += 3;
			}
		}
		}
		// Machine-gun hits play effects and sound but never change the count, so they cannot
		// destroy this obstacle.
		if (other.gameObject.tag == "machineGunBullet") {
			clashParticles.Play();
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}	

		// Assigning 3 rather than adding makes repeated skill hits harmless, and Update still
		// explodes the group only once.
		if (other.gameObject.tag == "skillOneSmashCollider") {
			countBulletClash = 3;
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
		if (other.gameObject.tag == "skillTwoSmashCollider") {
			
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			countBulletClash = 3;
			clashSparkParticlesSpark.Play();
			// This tag plays two sounds: the shock-wave effect and the ordinary hit sound.
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);

			}
			if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider") {
				countBulletClash = 3;
				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
				}

			if (other.gameObject.tag == "PlusOneLife") {

				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.hoveryCrashExplodedSounddEffect);
				countBulletClash = 3;
				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
				// Turning off the other object's collider stops it from raising further trigger
				// events.
				other.gameObject.GetComponent<Collider>().enabled = false;
				// The player-side clean-up runs once per enable: it spawns the explosion, ends the
				// power-up, hides its vehicle, particles, weapon renderer and extra-life
				// colliders, and sets PlayerController's own startSkillDonutExplosionTimes back to
				// 0.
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
