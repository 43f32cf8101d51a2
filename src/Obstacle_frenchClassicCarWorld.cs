/*
 * Handles an obstacle that darkens and smokes after enough hits, or vanishes at once on skill
 * contact. Player and arrow contacts push countBulletClash to 3, and the next Update switches to
 * the dark material and plays blast and smoke, once, guarded by exploded. Skill and power-up tags
 * call skillResult, which hides the parent renderer and turns off the colliders on myParent and
 * this object immediately. OnDisable is the only place that turns those colliders and the renderer
 * back on.
 */
using UnityEngine;

public class Obstacle_frenchClassicCarWorld : MonoBehaviour {

	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem explodeNowSmoke;
	public int countBulletClash;
	/// <summary>
	/// Arrows only count while this is 1. It is 0 after Start and OnDisable and becomes 1 on each
	/// Update.
	/// </summary>
	private int startCountBulletClash;
	Transform playerTransformCustom;
	/// <summary>
	/// Set to 1 by the Update explosion so it plays only once, and from then on it blocks arrow
	/// particles.
	/// </summary>
	public int exploded;	
	public Material barrelNormal;
	public Material barrelDark;	
	public ParticleSystem clashSparkParticlesSpark;	
	public GameObject myParent;
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Guards the PlusOneLife clean-up so it runs at most once until OnDisable clears it.
	/// </summary>
	int startSkillDonutExplosionTimes;

	/// <summary>
	/// Start does not touch colliders or renderer visibility. After skillResult, only OnDisable
	/// turns them back on.
	/// </summary>
	void Start() {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		transform.parent.GetComponent<Renderer> ().material = barrelNormal;
		startSkillDonutExplosionTimes = 0;
	}

	/// <summary>
	/// Reverses both destruction paths: the material, smoke and counters from Update, and the
	/// hidden renderer and disabled colliders from skillResult.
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

		// One counted arrow (0 becomes 3) or Player contact reaches the threshold, so the
		// explosion plays on the next Update after the trigger.
		if (countBulletClash >= 3 && exploded == 0) {
			transform.parent.GetComponent<Renderer> ().material = barrelDark;
			explodeNow.Play ();
			explodeNowSmoke.Play ();
			exploded = 1;
		}
	}

	/// <summary>
	/// Works independently of the count. It does not set exploded or countBulletClash, so the
	/// Update smoke does not follow, and with every collider off no further trigger reaches this
	/// component.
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
			// The hit sound plays only while the count is below the threshold.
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
		// Machine-gun hits never change the count, so they cannot destroy this obstacle.
		if (other.gameObject.tag == "machineGunBullet") {
			clashParticles.Play();
			InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}	

		if (other.gameObject.tag == "skillOneSmashCollider") {
			skillResult();
				}
				// Two sounds result: the shock-wave effect here and the ordinary hit sound inside
				// skillResult.
				if (other.gameObject.tag == "skillTwoSmashCollider") {
					InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			clashSparkParticlesSpark.Play ();
			skillResult ();
				}
				if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider") {
					skillResult ();
				}

			// skillResult runs on every PlusOneLife contact, but the player clean-up below runs
			// only on the first one since the last OnDisable.
			if (other.gameObject.tag == "PlusOneLife") {

				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.hoveryCrashExplodedSounddEffect);
				skillResult ();
				// Turning off the other object's collider stops it from raising further trigger
				// events.
				other.gameObject.GetComponent<Collider> ().enabled = false;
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
