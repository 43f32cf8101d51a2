/*
 * Plays clashParticles each time a collider tagged Arrow enters its trigger; nothing else reacts.
 */
using UnityEngine;

public class Obstacle_OilTank : MonoBehaviour 
{
	public ParticleSystem clashParticles;
	void Start () 
	{

	}

	
	void Update () 
	{

	}
	public void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.tag == "Arrow")
		{
			clashParticles.Play();
		}
	
	}
}
