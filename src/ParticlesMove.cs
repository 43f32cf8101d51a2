using UnityEngine;
using InfiniteRunner.Player;

public class ParticlesMove : MonoBehaviour {
	float movingSpeed;
	// Use this for initialization
	void Start () {
		movingSpeed = 0f;
	}
	
	// Update is called once per frame
	
	void Update () {
		movingSpeed = PlayerController.instance.passForwardSpeed;
		// Moves backwards in world space at the runner's speed, so particles drift past the
		// player.
		transform.Translate (-Vector3.forward * Time.deltaTime * movingSpeed, Space.World);
 	}
}
