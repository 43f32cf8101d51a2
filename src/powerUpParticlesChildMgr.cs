using UnityEngine;

public class powerUpParticlesChildMgr : MonoBehaviour {
	public GameObject magnetChildParticles;
	
	// Update is called once per frame
	void Update () {
		
		
		// The particles follow this renderer's visibility each frame.
		if(transform.renderer.enabled == false){
			magnetChildParticles.SetActive(false);	
		} else {
			magnetChildParticles.SetActive(true);	
		}
	}
}
