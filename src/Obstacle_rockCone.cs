using UnityEngine;

/// <summary>
/// Cone that spawns a fresh particle instance per arrow hit instead of replaying a shared system.
/// </summary>
public class Obstacle_rockCone : MonoBehaviour {
	public GameObject clashParticles;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//simple collider logic
	public void OnTriggerEnter(Collider other) {

		if (other.gameObject.tag == "Arrow") {
			Instantiate(clashParticles, transform.position, transform.rotation);
		}
	}
}
