/*
 * Exposes the last-awakened instance statically and, on request, switches its collider on briefly;
 * it is off otherwise.
 */
using UnityEngine;
using System.Collections;

public class OnePlusLifeColliderAnim : MonoBehaviour {
	public static OnePlusLifeColliderAnim instance;
	public void Awake()
	{
		instance = this;
	}

	void Start () {
		gameObject.collider.enabled = false;
	}
	
	void OnDisable()
	{
		gameObject.collider.enabled = false;
	}
	
	public void callCRASHULTIMATE()
	{
		StartCoroutine("CRASHULTIMATE");
	}
	/// <summary>
	/// The collider goes on 0.5 s after the call and off 0.1 s later.
	/// </summary>
	IEnumerator CRASHULTIMATE() {
		yield return new WaitForSeconds(0.5f);
			gameObject.collider.enabled=true;
		yield return new WaitForSeconds(0.1f);
		gameObject.collider.enabled=false;
	}
}
