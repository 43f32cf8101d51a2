using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

/// <summary>
/// Arrows only spawn a fresh copy of clashParticles here and play a sound. No hits are counted.
/// </summary>
public class Obstacle_1Danger2Box : MonoBehaviour {
	
	public GameObject clashParticles;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	
	
	public void OnTriggerEnter (Collider other)
	{
		
		if (other.gameObject.tag == "Arrow"){
			Instantiate(clashParticles, transform.position, transform.rotation);
			
			AudioManager.instance.PlaySoundEffect (SoundEffects.defaultBulletToObstaclesSounddEffect);

		}
	}
}
