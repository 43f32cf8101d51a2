/*
 * Pressing C writes the current view with transparency to a PNG named from a counter that starts
 * at zero on Start, so files such as Screenshot 0.png are overwritten in a new session.
 */
using UnityEngine;

public class zzTransparencyCaptureExample : MonoBehaviour
{
	public Texture2D capturedImage;
	public Transform cameraTransform;
	
	private const KeyCode captureKey = KeyCode.C;
	private Vector3 lastMousePosition;
	private int screenshotNumber;
	
	void Start() {
		this.lastMousePosition = Input.mousePosition;
		this.screenshotNumber = 0;
	}
	
	public void capture()
	{
		if ( capturedImage )
		{
			Object.Destroy( capturedImage );
		}
		zzTransparencyCapture.captureScreenshot( "Screenshot " + this.screenshotNumber + ".png");
		this.screenshotNumber++;
	}
	
	public void Update()
	{
		if ( Input.GetKeyDown( captureKey ) ) 
		{
			capture();
		}
	}
}
