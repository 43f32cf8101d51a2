using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

/// <summary>
/// Arrows replay the attached clashParticles and play a sound. This obstacle keeps no hit count.
/// </summary>
public class Obstacle_1Danger2Explode : MonoBehaviour {
	
	public ParticleSystem clashParticles;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	

	
	public void OnTriggerEnter (Collider other)
	{
		
		if (other.gameObject.tag == "Arrow"){
			clashParticles.Play();
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);

		}
	}
}
