/*
 * Each frame, hides the collider, renderer and Animator while "PlayV4VCAdinMenu" is 1 and shows
 * them otherwise. While the object is hidden, it asks TimerManager.instance for the number of
 * elapsed days and clears the key once at least one day has passed, so the object reappears on the
 * next frame.
 */
using UnityEngine;

public class freeCandyMenuMgrPersonal : MonoBehaviour {
	int elapsedDayTime;
	
	// Use this for initialization
	void Start () {
		elapsedDayTime = 0;
	}
	Animator anim;
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("PlayV4VCAdinMenu") == 1){
			transform.collider.enabled = false;
			if(this.gameObject!= null){
				this.gameObject.renderer.enabled = false;
			}
			anim = GetComponent<Animator>();
			anim.enabled = false;
		}
		else{

			transform.collider.enabled = true;
			if(this.gameObject!= null){
				this.gameObject.renderer.enabled = true;
			}
			anim = GetComponent<Animator>();
			anim.enabled = true;
		}


		if(PlayerPrefs.GetInt("PlayV4VCAdinMenu") == 1){
			elapsedDayTime = TimerManager.instance.CheckNewDateTimeElapsed();
			// With the truncated day count, 23 hours still gives 0 and keeps the object hidden.
			if (elapsedDayTime >= 1){
				PlayerPrefs.SetInt("PlayV4VCAdinMenu", 0);
			}
		}
	}
}
