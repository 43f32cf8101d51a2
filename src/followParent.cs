using UnityEngine;

public class followParent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the parent's collider state each frame; needs colliders on both objects.
		if(transform.parent.collider.enabled == false){
			transform.collider.enabled = false;	
		} else {
			transform.collider.enabled = true;	
		}
	}
}
