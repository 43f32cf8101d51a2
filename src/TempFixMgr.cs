using UnityEngine;

/// <summary>
/// Update hides SideObjects again every frame, so enabling them elsewhere lasts at most one frame.
/// </summary>
public class TempFixMgr : MonoBehaviour {
	public GameObject SideObjects;

	int enableAppearance;

	// Use this for initialization
	void Start () {
		enableAppearance = 0;
		if (enableAppearance == 0) {
			SideObjects.SetActive(false);	
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (enableAppearance == 0) {
			SideObjects.SetActive(false);	
		}	
	}
}
