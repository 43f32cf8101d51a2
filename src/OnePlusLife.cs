using UnityEngine;

/// <summary>
/// Holds no state; its trigger callback changes nothing.
/// </summary>
public class OnePlusLife : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Arrow")
		{
		}
	}
}
