/*
 * Turns the object it sits on toward look input with smoothing. On each unpaused frame, Update
 * adds the static offsetX/offsetY values (when MobileControll is set) or the raw mouse axes to the
 * accumulated yaw and pitch. It then clamps both and slerps the transform toward originalRotation
 * combined with them. While GameManager reports the level completed or failed, the angles keep
 * accumulating but the transform is left alone. The cursor is hidden while time runs and shown
 * when it is paused.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Mouse Look")]
public class SmoothMouseLook : MonoBehaviour {

	public float sensitivity = 2f;
	[HideInInspector]
	public float sensitivityAmt = 4f;
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -85F;
	public float maximumY = 85F;

	public float smoothSpeed = 0.35F;
	
	[HideInInspector]
	public float rotationX = 0F;
	[HideInInspector]
	public float rotationY = 0F;
	public float rotationXtemp = 0F;
	public float rotationYtemp = 0F;
	
	private Quaternion originalRotation;
	
	private Transform myTransform;
	
	[HideInInspector]
	public float inputY;
	[HideInInspector]
	public float recoilX;
	[HideInInspector]
	public float recoilY;
	
	public float SenXMult;
	public float SenYMult;
	
	public GUIText x;
	public GUIText y;
	public GUIText x1;
	public GUIText y1;
	
	public static float offsetX;
	public static float offsetY;
	
	public bool MobileControll;
	
	private GameManager Manager;
	
	void Start()
	{	
		Manager = GameObject.Find("GameManager").GetComponent<GameManager>();
		
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
		
		myTransform = transform;
		originalRotation = transform.localRotation;
		
		// Replaces the starting rotation with only the main camera's yaw, so any initial pitch or
		// roll is discarded.
		originalRotation.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);
		
		// Copied once, so later changes to sensitivity have no effect unless sensitivityAmt is
		// also updated.
		sensitivityAmt = sensitivity;
		
		Screen.showCursor = false;
	}
	
	void Update()
	{
		// The timeScale check also keeps the division in the slerp factor from dividing by zero.
		if(Time.timeScale > 0f && Time.smoothDeltaTime > 0f)
		{
			Screen.showCursor = false;
			if(MobileControll)
			{
				rotationX += offsetX * sensitivityAmt * SenXMult * Time.timeScale;
				rotationY += offsetY * sensitivityAmt * SenYMult * Time.timeScale;
			}
			else
			{
				rotationX += Input.GetAxisRaw("Mouse X") * sensitivityAmt * Time.timeScale;
				rotationY += Input.GetAxisRaw("Mouse Y") * sensitivityAmt * Time.timeScale;
			}
			
			// Clamp Rotation to prevent overflow
			rotationX = ClampAngle (rotationX, minimumX, maximumX);
			rotationY = ClampAngle (rotationY, minimumY, maximumY);
			
			// Rotation calculations
			Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
			
			if(!Manager.LevelCompleted && !Manager.LevelFailed)
			{
				// At 60 fps with timeScale 1 the factor is 0.35*(1/60)*60 = 0.35 of the remaining
				// turn per frame. At timeScale 0.5 the factor doubles to 0.7.
				myTransform.rotation = Quaternion.Slerp (myTransform.rotation, 
															(originalRotation * xQuaternion * yQuaternion), 
															smoothSpeed * Time.smoothDeltaTime * 60 / Time.timeScale);
			
				// Remove Camera Roll
				myTransform.rotation = Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, 0);
			}
		}
		else 
			Screen.showCursor = true;
	}
		
	/// <summary>
	/// The result comes from the remainder followed by Mathf.Clamp. For example, 370 becomes 10 and
	/// stays 10 within ±360. Because the C# remainder keeps the sign, -400 becomes -40. A pitch of
	/// 100 is clamped to 85.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max) 
	{
		angle = angle % 360;
		if ((angle >= -360F) && (angle <= 360F)) {
			if (angle < -360F) {
				angle += 360F;
			}
			if (angle > 360F) {
				angle -= 360F;
			}			
		}
		
		return Mathf.Clamp (angle, min, max);
	}
}
