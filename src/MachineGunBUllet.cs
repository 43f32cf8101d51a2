/*
 * Each frame, plays the machine gun shoot animation at normal speed while the projectile manager's
 * tapNormal flag equals 1, and freezes and stops it otherwise.
 */
using UnityEngine;
using InfiniteRunner.Player;

public class MachineGunBUllet : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
				// Any tapNormal value other than exactly 1 takes the stop branch.
				if (ProjectileManager.instance.tapNormal == 1) {
						animation ["machineGun_shootRight"].speed = 1;
						animation.Play ("machineGun_shootRight");
				} else {
						animation ["machineGun_shootRight"].speed = 0;
						animation.Stop ("machineGun_shootRight");
				}
	}
	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "crystal" || other.gameObject.tag == "Player") {
			return;
		}

	}
}
