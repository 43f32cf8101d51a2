/*
 * Keeps only this object's local x each frame and spawns the particle prefab on the Update after a
 * "skillThreeSmashCollider" trigger contact, with no sound.
 */
using UnityEngine;
using InfiniteRunner.Game;

public class skill3multiExplosionFollow : MonoBehaviour {
	int explodeTriggered;
	public GameObject explodeParticlesSkill3;

	Vector3 thisPos;
	// Use this for initialization
	void Start () {
		explodeTriggered = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Only x is ever written to thisPos, so local y and z are reset to zero on every frame.
		thisPos.x = transform.localPosition.x;
		transform.localPosition = thisPos;
		if(explodeTriggered == 1){
			Instantiate(explodeParticlesSkill3,transform.position,transform.rotation);
			
			explodeTriggered = 0;	
		}	
		
	}
	
	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "skillThreeSmashCollider"){
			explodeTriggered = 1;
		}			
	}
}
