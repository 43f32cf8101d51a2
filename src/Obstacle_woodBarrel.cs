/*
 * Tracks damage to a barrel obstacle with a hit counter and explodes the barrel once the counter
 * reaches 3. OnTriggerEnter sets or raises countBulletClash depending on the tag of whatever
 * enters the trigger. Update then does the explosion: it disables the colliders, hides the
 * parent's renderer, plays explodeNow and sets exploded so the explosion happens once. A
 * PlusOneLife contact also runs a one-time sequence that ends the hovery power-up on the player
 * and triggers OnePlusLifeColliderAnim. Start and OnDisable reset the same fields, so the barrel
 * is intact when it next starts.
 */
using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

public class Obstacle_woodBarrel : MonoBehaviour {

	public ParticleSystem clashParticles;
	public ParticleSystem explodeNow;
	public int countBulletClash;
	/// <summary>
	/// Stays 0 until the first Update, so arrows that hit before then play particles without adding
	/// to the count.
	/// </summary>
	int startCountBulletClash;
	Transform playerTransformCustom;
	public ParticleSystem clashSparkParticlesSpark;
	/// <summary>
	/// Holds 0 or 1 and gates both the explosion in Update and the arrow particles.
	/// </summary>
	public int exploded = 0;
	public GameObject myParent;
	public ParticleSystem startSkillDonutExplosion;
	public GameObject startSkillDonutExplosionPos;
	private int startSkillDonutExplosionTimes;

	private void Start () {
		countBulletClash = 0;
		startCountBulletClash = 0;
		exploded = 0;

		transform.parent.renderer.enabled = true;
		SetAllCollidersStatus(true);
		transform.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}

	void OnDisable()
	{
		transform.parent.renderer.enabled = true;
		startCountBulletClash = 0;
		countBulletClash = 0;
		exploded = 0;
		SetAllCollidersStatus(true);
		transform.collider.enabled = true;
		startSkillDonutExplosionTimes = 0;
	}
	private void Update()
	{
		playerTransformCustom=PlayerController.instance.transform;
		var dist = Vector3.Distance(playerTransformCustom.position, transform.position);
		startCountBulletClash = 1;
		// Runs on the frame after the count reaches 3; a single arrow adds 3, so one arrow is
		// enough.
		if(countBulletClash>=3 && exploded==0){
			SetAllCollidersStatus(false);
			transform.collider.enabled = false;
			transform.parent.renderer.enabled = false;
			explodeNow.Play();
			exploded = 1;
		}
	}
	
	public void SetAllCollidersStatus(bool active)
	{
		// Reads only myParent's own colliders; the barrel's own collider is switched separately.
		Collider[] colliders = myParent.GetComponents<Collider>();
		foreach(Collider col in colliders)
			col.enabled = active;
	}
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player"){
			countBulletClash=3;
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "Arrow")
		{
			if(countBulletClash<3){
				AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
			}
			if(exploded!=1){
			clashParticles.Play();
			if(startCountBulletClash==1){
				countBulletClash+=3;
			}
			}
		}
		// Machine-gun bullets play effects but never add to the count.
		if (other.gameObject.tag == "machineGunBullet")
		{
			clashParticles.Play();
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectMachineGunObstacleShootenSoundEffect);
		}
		if (other.gameObject.tag == "skillOneSmashCollider")
		{
			countBulletClash=3;
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "skillTwoSmashCollider")
		{
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectElecticalShockWaveSoundEffect);
			countBulletClash=3;
			clashSparkParticlesSpark.Play();
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "skillThreeSmashCollider" || other.gameObject.tag == "BigToonerCollider")
		{
			countBulletClash=3;
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
		}
		if (other.gameObject.tag == "PlusOneLife")
		{
			AudioManager.instance.PlaySoundEffect(SoundEffects.hoveryCrashExplodedSounddEffect);
			countBulletClash=3;
			AudioManager.instance.PlaySoundEffect(SoundEffects.defaultBulletToObstaclesSounddEffect);
			// Disables the entering object's collider so it does not trigger again.
			other.gameObject.collider.enabled=false;
			
			if(startSkillDonutExplosionTimes==0)
			{
				// Starts the delayed collider pulse on OnePlusLifeColliderAnim.
				OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();
					Instantiate(startSkillDonutExplosion, startSkillDonutExplosionPos.transform.position, startSkillDonutExplosionPos.transform.rotation);
				startSkillDonutExplosionTimes=1;
				// Ends the hovery power-up on the player, hides its effects and weapon renderer,
				// and returns audio to ProjectileManager's loop.
				PowerUpManager.instance.DeactivatePowerUp();
				PlayerController.instance.powerUpParticlesFive.SetActive(false);
				PowerUpManager.hoveryActive=0;
				PowerUpManager.instance.hoveryCircleBar.SetActive(false);
				PlayerController.instance.hoveryVehicle.SetActive(false);
				PlayerController.instance.defaulttWeapon.renderer.enabled=false;
				PlayerController.instance.OnePlusLifeCollider.collider.enabled=false;
				PlayerController.instance.OnePlusLifeColliderSlider.collider.enabled=false;
				PlayerAnimation.instance.allowedChg=1;
				PlayerController.instance.startSkillDonutExplosionTimes=0;
				PowerUpManager.instance.audioStoppingLoop();
				ProjectileManager.instance.audioReplayLoop();

			}
		}
	}
}
