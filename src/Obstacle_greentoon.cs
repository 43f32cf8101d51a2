/*
 * Controls a moving vehicle obstacle whose VehicleJeepGold speed drops to 0 when it is destroyed.
 * Hits feed countBulletClash, and once it reaches 3 the next Update darkens the material of
 * parent, plays blast and smoke and stops the vehicle, once, guarded by exploded. Skill and
 * power-up contacts call skillResult, which stops the vehicle at once, deactivates parent and
 * turns off the colliders on myParentRoot, myParent and this object. Start and OnDisable set the
 * speed back to 30, and OnDisable also restores the colliders and reactivates parent.
 */
using UnityEngine;

public class Obstacle_greentoon : MonoBehaviour {

	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public ParticleSystem explodeNowSmoke;
	public int countBulletClash;
	/// <summary>
	/// Arrows only add to the count while this is 1. It is reset to 0 by Start and OnDisable and
	/// set to 1 by each Update.
	/// </summary>
	private int startCountBulletClash;
	Transform playerTransformCustom;
	/// <summary>
	/// Becomes 1 when Update explodes the vehicle, which stops that branch from repeating and
	/// blocks later arrow particles.
	/// </summary>
	public int exploded;	
	public Material barrelNormal;
	public Material barrelDark;	
	/// <summary>
	/// Its Renderer takes the normal and dark materials, and skillResult deactivates it. The
	/// VehicleJeepGold is read from transform.parent instead.
	/// </summary>
	public GameObject parent;
	public ParticleSystem clashSparkParticlesSpark;
	public GameObject myParent;
	/// <summary>
	/// myParentRoot needs a Collider, because skillResult turns it off and OnDisable turns it
	/// back on.
	/// </summary>
	public GameObject myParentRoot;
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	/// <summary>
	/// Keeps the PlusOneLife clean-up to at most once until OnDisable sets this back to 0.
	/// </summary>
	int startSkillDonutExplosionTimes;

	void Start() {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;
		parent.transform.GetComponent<Renderer> ().material = barrelNormal;
		// 30 is the running speed that both Start and OnDisable restore, and both destruction
		// paths set it to 0.
		transform.parent.GetComponent<VehicleJeepGold> ().speedVehicle = 30F;
		SetAllCollidersStatus (true);
		startSkillDonutExplosionTimes = 0;
	}

	/// <summary>
	/// Reverses both destruction paths: the material, smoke, counters and speed from Update, and
	/// the disabled colliders and inactive parent from skillResult.
	/// </summary>
	void OnDisable() {
		parent.transform.GetComponent<Renderer> ().material = barrelNormal;
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		explodeNowSmoke.Stop ();
		transform.parent.GetComponent<VehicleJeepGold> ().speedVehicle = 30F;
		SetAllCollidersStatus (true);
		transform.GetComponent<Collider> ().enabled = true;
		myParentRoot.GetComponent<Collider> ().enabled = true;
		startSkillDonutExplosionTimes = 0;
		parent.SetActive (true);

	}

	void Update () {
		playerTransformCustom = InfiniteRunner.Player.PlayerController.instance.transform;
		startCountBulletClash = 1;

		// One counted arrow (0 plus 3) or Player contact reaches the threshold, so the vehicle
		// stops on the next Update after the trigger.
		if (countBulletClash >= 3 && exploded == 0) {
			parent.transform.GetComponent<Renderer> ().material = barrelDark;
			explodeNow.Play ();
			explodeNowSmoke.Play ();
			exploded = 1;
			transform.parent.GetComponent<VehicleJeepGold> ().speedVehicle = 0;
		}
	}

	/// <summary>
	/// Leaves the material, countBulletClash and exploded alone. Instead of darkening, it
	/// deactivates parent, and with every collider off no further trigger reaches this component.
	/// </summary>
	public void skillResult(){
		InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
		myParentRoot.GetComponent<Collider> ().enabled = false;
		SetAllCollidersStatus (false);
		explodeNow.Play ();
		transform.GetComponent<Collider> ().enabled = false;
		parent.SetActive (false);
		transform.parent.GetComponent<VehicleJeepGold> ().speedVehicle = 0;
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
			// The hit sound plays only while the count is below the threshold.
			if (countBulletClash < 3) {
				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect (InfiniteRunner.Game.SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
            if (exploded != 1)
            {
                clashParticles.Play();
            // Counting waits until Update has run once since the last reset, and one counted arrow
            // is enough to reach 3.
            if (startCountBulletClash == 1) {
				countBulletClash += 3;
			}
		}

		}
		// Machine-gun hits never change the count, so they cannot stop or destroy the vehicle.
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

			// skillResult runs on every PlusOneLife contact, while the player clean-up below runs
			// only on the first one since the last OnDisable.
			if (other.gameObject.tag == "PlusOneLife") {


				InfiniteRunner.Game.AudioManager.instance.PlaySoundEffect(InfiniteRunner.Game.SoundEffects.hoveryCrashExplodedSounddEffect);
				skillResult ();
				// Turning off the other object's collider stops it from raising further trigger
				// events.
				other.gameObject.GetComponent<Collider> ().enabled = false;
				// Spawns the explosion, ends the power-up, hides its vehicle, particles, weapon
				// renderer and extra-life colliders, and sets PlayerController's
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
