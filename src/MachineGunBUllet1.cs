using UnityEngine;
using InfiniteRunner.Player;


public class MachineGunBUllet1 : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OnTriggerEnter (Collider other)
	{
		// Triggers from crystals and the player are ignored, as in MachineGunBUllet.
		if (other.gameObject.tag == "crystal" || other.gameObject.tag == "Player") {
			return;
		}
		
	}
}
