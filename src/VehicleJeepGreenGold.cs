/*
 * Starts a jeep when the player is 50 to 75 units away, drives it along world +Z, turns it at a
 * corner trigger, and restores its saved local pose once the player is 75 or more units away.
 * Start saves that pose, Update does the per-frame start, move, turn or reset from the player's
 * distance, and OnTriggerEnter sets the turn flag while disabling that corner's collider.
 */
using UnityEngine;
using InfiniteRunner.Player;

public class VehicleJeepGreenGold : MonoBehaviour
{
	Vector3 jeepPrevPos;
	Vector3 jeepPrevRotationAngle;
	float rotateNOw180;
	Transform playerTransformCustom;
	public float speedVehicle;
	float startEngine;
	private Vector3 forceYAngles;
	void Start() 
	{
	
		jeepPrevPos						= transform.localPosition;
		jeepPrevRotationAngle			= transform.localEulerAngles;
		rotateNOw180					= 0;
		speedVehicle					= 15;
		startEngine						= 0;
		this.transform.parent.collider.enabled	= false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		playerTransformCustom		= PlayerController.instance.transform;
		float distancePlayerJeep	= Vector3.Distance(playerTransformCustom.position, transform.position);
		if(distancePlayerJeep < 75)
		{
			if(distancePlayerJeep > 50)
			{
				if(rotateNOw180 == 0 && startEngine == 0)
				{
					startEngine		= 1;
					if (speedVehicle > 0) 
					{
						this.transform.parent.collider.enabled	= true;
					}
				}
			}
			
			if(startEngine == 1)
			{
				if(rotateNOw180 == 1)
				{
					// Positive rotation raises the yaw until it wraps past 360 to near 0, which
					// fails this test; for example 350 goes to 355, then about 0, and is snapped
					// to 360.
					if(transform.localEulerAngles.y > 180)
					{
						transform.Rotate(0,Time.deltaTime*300,0,Space.World) ;
					}else
					{
						forceYAngles.y				= 360;
						transform.localEulerAngles	= forceYAngles;
						Destroy(transform.rigidbody);
						rotateNOw180=0;
					}
				}else
				{
					transform.Translate(Vector3.forward*Time.deltaTime*speedVehicle,Space.World);
				}
			}
		}else
		{
			transform.localEulerAngles		= jeepPrevRotationAngle;
			transform.localPosition 		= jeepPrevPos;
			rotateNOw180					= 0;
			if(gameObject.rigidbody == null)
			{	
				gameObject.AddComponent<Rigidbody>();
				gameObject.rigidbody.isKinematic	= true;
				gameObject.rigidbody.useGravity		= false;
			}
			startEngine = 0;
		}
		
	}
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "TurnCorner")
		{
			if(rotateNOw180 == 0)
			{
				other.gameObject.collider.enabled	= false;
				rotateNOw180=1;
			}
		}
		
	}
}
