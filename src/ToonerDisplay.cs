using UnityEngine;

public class ToonerDisplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Asks for the celebrate clip every frame; needs a legacy Animation component with that
		// clip.
		animation.Play("celebrate");
	}
}
