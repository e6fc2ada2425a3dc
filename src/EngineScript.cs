/*
 * Moves a vehicle forward each frame and steers it from device tilt or held on-screen buttons,
 * chosen by the saved "mode" preference. Button handlers set flags that Update reads, and the
 * smoothed inputX and inputY set pitch, yaw and, while airborne, roll. A forward raycast sets the
 * speed: zero if anything lies within 20 units ahead, otherwise maxSpeed. Trigger contact marks
 * the object grounded and turns gravity on, and leaving the trigger turns it off.
 */
using UnityEngine;

public class EngineScript : MonoBehaviour {
	public float AirFriction = 1f;

	bool useAccel = true;
	public float maxSpeed = 50f;
	public float currentSpeed = 50f;
	public float scaleAvg = 1f;
	public static float throtleValue = 1f;
	public static float brakeValue;

	bool Caliberate = true;
	public GameObject playerCar;
	string gyroReadings = string.Empty;
	string accelReadings = string.Empty;
	private Vector3 eulars;
	float inputX;
	float inputY;
	float CaliberationX, CaliberationY;
	bool isGrounded;
	private bool isLeft;
	private bool isRight;
	public static bool racePressed;
	public static bool reversePressed;
		
	float inputXVelocity;

	/// <summary>
	/// Scales a value sized for a 480-pixel-wide screen, so 10 becomes 20 at a width of 960.
	/// </summary>
	float GetValue (float v)
	{
		return (v * Screen.width / 480.0f);
	}
		
	void Start () {
		isLeft = false;
		racePressed = false;
		reversePressed = false;
		throtleValue = 1.0f;
		// Starting orientation is copied from playerCar's local angles; Update overwrites x and z
		// and accumulates y.
		eulars = new Vector3 (playerCar.transform.localEulerAngles.x, playerCar.transform.localEulerAngles.y, playerCar.transform.localEulerAngles.z);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
		
	// Update is called once per frame
	void Update () {
		if (throtleValue > 0 && currentSpeed < maxSpeed) {
			currentSpeed += Time.deltaTime * throtleValue * 10 * scaleAvg;
		}
		if (brakeValue > 0) {
			currentSpeed -= Time.deltaTime * brakeValue * 10 * scaleAvg;
			if (currentSpeed < 0) {
				currentSpeed = 0;
			}
		}
		if (PlayerPrefs.GetString ("mode", "buttons") == "tilt") {
			// Tilt input closes deltaTime of the gap each frame, about one sixtieth at 60 fps.
			inputX = Mathf.Lerp (inputX, Input.acceleration.x, Time.deltaTime * 1f);
			inputY = Mathf.Lerp (inputY, Input.acceleration.y, Time.deltaTime * 1f);
		} else {
			if (isLeft) {
				// A smoothing time of deltaTime times 100 is about 1.67 seconds at 60 fps.
				inputX = Mathf.SmoothDamp (inputX, -1.0f, ref inputXVelocity, Time.deltaTime * 100);
			} else if (isRight) {
				inputX = Mathf.SmoothDamp (inputX, 1.0f, ref inputXVelocity, Time.deltaTime * 100);
			} else {
				inputX = Mathf.SmoothDamp (inputX, 0, ref inputXVelocity, Time.deltaTime * 100);
			}

			if (racePressed) {
				inputY = Mathf.Lerp (inputY, 1.0f, Time.deltaTime);
			} else if (reversePressed) {
				inputY = Mathf.Lerp (inputY, -1.0f, Time.deltaTime);
			} else {
				inputY = Mathf.Lerp (inputY, 0, Time.deltaTime);
			}
		}

		gyroReadings = Input.gyro.attitude + "";
		accelReadings = Input.acceleration.z + "";

		// Full input gives 80 degrees of pitch and turns 50 degrees of yaw per second.
		eulars.x = 80.0f * inputY;
		eulars.y += Time.deltaTime * inputX * 50f;
		if (!isGrounded) {
			// On the ground the roll keeps its last airborne value.
			eulars.z = -80.0f * inputX;
		}


		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		if(Physics.Raycast(transform.position , fwd, 20))
		{
			currentSpeed = 0;
		}
		else
		{
			currentSpeed = maxSpeed;
		}

		//HighSpeed Control
		Vector3 moveDir = Vector3.forward * currentSpeed * Time.deltaTime - ((this.GetComponent<Rigidbody>().useGravity) ? Vector3.zero : 2.0f * Vector3.up * (1 - currentSpeed/ maxSpeed) * Time.deltaTime);

		// With gravity off, moveDir sinks the object 2 units per second at speed 0, and not at all
		// at maxSpeed.
		transform.Translate(moveDir);
		transform.eulerAngles = eulars;      
	}

	void OnTriggerStay(Collider other) 
	{
		isGrounded = true;
		GetComponent<Rigidbody>().useGravity = true;
	}

	void OnTriggerExit(Collider other) 
	{
		isGrounded = false;
		GetComponent<Rigidbody>().useGravity = false;

	}

	/// <summary>
	/// racePressed and reversePressed are static, so every instance and other scripts share them.
	/// </summary>
	public void race_pressed()
	{
		racePressed = true;
	}

	public void race_released()
	{
		racePressed = false;
	}

	public void reverse_pressed()
	{
		reversePressed = true;
	}

	public void reverse_released()
	{
		reversePressed = false;
	}

	public void left_PlaneButton ()
	{
		isLeft = true;	
	}

	public void leftReleased_PlaneButton ()
	{
		isLeft = false;	
	}

	public void right_PlaneButton ()
	{
		isRight = true;	
	}

	public void rightReleased_PlaneButton ()
	{
		isRight = false;	
	}
}
