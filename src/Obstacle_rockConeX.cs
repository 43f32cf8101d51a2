using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

/// <summary>
/// Rock cone whose collider is off while the player is within 35 units and a skill flag is 1,
/// letting the player pass through.
/// </summary>
public class Obstacle_rockConeX : MonoBehaviour
{
	Transform playerTransformCustom;
	public GameObject stone1;
	public ParticleSystem clashStoneBurst;

	// Use this for initialization
	void Start () {
	}
	//Reset values
	void OnDisable(){
		stone1.renderer.enabled = true;
		//reset parent collider
		collider.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		playerTransformCustom = PlayerController.instance.transform;
		float dist = Vector3.Distance (playerTransformCustom.position, transform.position); //get distance of player

		// Outside 35 units everything is restored, so a stone broken by a skill reappears once the
		// player moves away.
		if (dist < 35) {
			if (PlayerAnimation.instance.skillNormal == 1 || PlayerAnimation.instance.skillAdvance == 1) {
				collider.enabled = false;
			} else {
				// A stone broken by the skill-3 stone stays passable until it is restored.
				collider.enabled = stone1.renderer.enabled;
			}
		} else {
			stone1.renderer.enabled = true;
			collider.enabled = true;
		}
	}

	//simple collider logic
	public void OnTriggerEnter(Collider other) {
		
		// A skill-3 stone hit hides the stone and removes its collider until the distance check or
		// OnDisable restores them.
		if (other.gameObject.tag == "skill3StoneCollider") {
			stone1.renderer.enabled = false;
			//reset parent collider
			collider.enabled = false;
			clashStoneBurst.Play();
		}
	}
}
