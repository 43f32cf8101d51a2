/*
 * A trigger contact with a collider tagged "skillThreeSmashCollider" sets a flag. The next Update
 * plays the explosion sound, spawns the particle prefab at this object's pose and clears the flag.
 */
using UnityEngine;
using InfiniteRunner.Game;

public class skill3multiExplosion : MonoBehaviour {
	int explodeTriggered;
	public GameObject explodeParticlesSkill3;

	// Use this for initialization
	void Start () {
		explodeTriggered = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(explodeTriggered == 1){
			AudioManager.instance.PlaySoundEffect(SoundEffects.afterEffectLandExplosionSoundEffect);
			Instantiate(explodeParticlesSkill3,transform.position,transform.rotation);
			
			explodeTriggered = 0;	
		}	
		
	}
	
	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "skillThreeSmashCollider"){
			// Several contacts before the next Update still produce only one explosion.
			explodeTriggered = 1;
		}			
	}
}
