/*
 * Applies simple gravity to a CharacterController. While not grounded, fall velocity falls by 0.5
 * per second, and moveDirection times 4 is applied every frame.
 */
using UnityEngine;

public class groundpuppy : MonoBehaviour {
	public float DistanceToGround = 0.01f;
	Vector3 slopeDownTargetPosition;
	public Vector3 moveDirection;
	float fallvelocity ;
	bool isGrounded;
	float myAng;
	CharacterController cc;
	void Start(){
		moveDirection = Vector3.zero;
		 cc = GetComponent<CharacterController> ();
	}
	void Update()
	{
		bool wasGrounded = isGrounded;
		isGrounded = GroundChecking ();
		if(!isGrounded)
		{
			print ("not grounded");
			// A new fall starts from rest, not at the speed of the last landing.
			if(wasGrounded)
				fallvelocity = 0;
			// After one airborne second fallvelocity is -0.5, which moves the controller down 2
			// units per second.
			fallvelocity -= 0.5f * Time.deltaTime;
		}
		moveDirection.y = fallvelocity;
		cc.Move(moveDirection*4f*Time.deltaTime);

			
	}
	public bool GroundChecking ()
	{
		 if(GetComponent<Collider>())
		 {
		if(cc.isGrounded)
		{
			return true;

		}
		else
		{
			RaycastHit hit;
			// The ray starts at the collider's centre and reaches 0.11 units with the default
			// DistanceToGround.
			if(Physics.Raycast(GetComponent<Collider>().bounds.center, -Vector3.up ,out hit,DistanceToGround+0.1f))
				return true;
		}
		 }
		return false;
	}
}
