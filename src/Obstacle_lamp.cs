using UnityEngine;
using InfiniteRunner.Player;
using InfiniteRunner.Game;

/// <summary>
/// Lamp obstacle that only shows hit particles when struck by an arrow.
/// </summary>
public class Obstacle_lamp : MonoBehaviour {
	public ParticleSystem clashParticles;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//simple collider logic
	public void OnTriggerEnter(Collider other) {
		
		if (other.gameObject.tag == "Arrow") {
			clashParticles.Play ();
		}
	}
}
