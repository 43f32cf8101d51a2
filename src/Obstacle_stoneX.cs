/*
 * Each frame, keeps a breakable stone obstacle in step with the player's distance and skill state.
 * A "skill3StoneCollider" trigger hides the three stones and disables the collider. Within 35
 * units the collider stays off while skillNormal or skillAdvance is 1. At 35 units or more,
 * everything is restored.
 */
using UnityEngine;
using InfiniteRunner.Player;

public class Obstacle_stoneX : MonoBehaviour 
{
	private Transform playerTransformCustom;
	public GameObject stone1;
	public GameObject stone2;
	public GameObject stone3;
	public ParticleSystem clashStoneBurst;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnDisable()
	{
		stone1.renderer.enabled = true;
		stone2.renderer.enabled = true;
		stone3.renderer.enabled = true;
		transform.collider.enabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		playerTransformCustom = PlayerController.instance.transform;
		float distance = Vector3.Distance(playerTransformCustom.position, transform.position);
		// Example: at distance 40, broken stones reappear and the collider is re-enabled on that
		// frame, whatever the skill flags say.
		if (distance < 35)
		{
			if (PlayerAnimation.instance.skillNormal == 1 || PlayerAnimation.instance.skillAdvance == 1)
			{
				transform.collider.enabled = false;
			}
			else
			{
				// Broken stones stay passable until they are restored.
				transform.collider.enabled = stone1.renderer.enabled;
			}

		}
		else
		{
			stone1.renderer.enabled = true;
			stone2.renderer.enabled = true;
			stone3.renderer.enabled = true;
			transform.collider.enabled = true;
		}
	}
	
	public  void OnTriggerEnter (Collider other)
	{		
		if( other.gameObject.tag == "skill3StoneCollider") 
		{
			stone1.renderer.enabled = false;
			stone2.renderer.enabled = false;
			stone3.renderer.enabled = false;
			transform.collider.enabled = false;
			clashStoneBurst.Play();
		}
	}

}
