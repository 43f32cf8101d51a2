/*
 * Moves a jeep once the player comes within range, turns it on a corner trigger, and restores its
 * start pose when the player is far away. Start saves the pose, Update reads the player's distance
 * each frame to start, move, turn or reset, and OnTriggerEnter raises the turn flag that Update
 * consumes.
 */
using UnityEngine;
using InfiniteRunner.Player;

public class VehicleJeepGold : MonoBehaviour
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
		// Past 75 units the jeep resets, and it is started only while the player is between 50 and
		// 75 units away.
		if(distancePlayerJeep < 75)
		{
			if(distancePlayerJeep > 50)
			{
				if(rotateNOw180 == 0 && startEngine == 0)
				{
					startEngine	= 1;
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
					// At 300 degrees a second and 60 fps the yaw falls 5 degrees a frame, so from
					// 270 it reaches 180 in 18 frames.
					if(transform.localEulerAngles.y > 180)
					{
						transform.Rotate(0,-Time.deltaTime*300,0,Space.World) ;
					}else
					{
						forceYAngles.y				= 180;
						transform.localEulerAngles	= forceYAngles;
						Destroy(transform.rigidbody);
						rotateNOw180=0;
					}
				}else
				{
					// Moves along world +Z whatever way the jeep faces.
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
