/*
 * Moves a runner character between three lanes in response to touch swipes and arrow keys. Each
 * gesture sets Animator bools, plays a clip and changes a target position, and Update eases the
 * transform toward that target with SmoothDamp every frame. Invoke timers undo the short turn
 * tilt, clear the turn, jump and down bools, and drop the target back to ground height. LateUpdate
 * then eases the camera cube toward the character. A collision with an object tagged rola sends
 * the character back to its previous lane.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class puppycontroller : MonoBehaviour
{
	Animator anim;
	AudioSource aud;

	Vector3 targetPosition;

	public GameObject puppycollider;
	/// <summary>
	/// Current lane: -1, 0 or 1, with target z of -64.18, -64.5 and -64.784 respectively; Start
	/// puts it at 0.
	/// </summary>
	int playerPosInt;
	/// <summary>
	/// Lane held before the last lane change, restored by reverseposition; it is left unchanged
	/// when a turn starts at the edge lane it heads toward.
	/// </summary>
	int previousplayerpos;
	/// <summary>
	/// Touch start and end positions in screen pixels, compared when the touch ends to classify the
	/// swipe.
	/// </summary>
	Vector2 fp;
	Vector2 lp;

	/// <summary>
	/// Public static, so other scripts can read it; Start sets it to 3, and it changes in steps of
	/// 0.5 with no bound.
	/// </summary>
	public static float platformBackSpeed;
	public static int platformSelect = 0;

	bool oneMOve;

	public GameObject cameracube;
	public static float animspeed;
	Vector3 cameracubetarget;

	/// <summary>
	/// SmoothDamp approach time in seconds; larger values make lane changes and jumps reach their
	/// target more slowly.
	/// </summary>
	public float smoothTime = 2F;
	/// <summary>
	/// SmoothDamp's running velocity, carried between frames by ref.
	/// </summary>
	Vector3 velocity = Vector3.zero;
	public AudioClip turn,jump,down;
	AudioSource audiocomponent;


	void Start ()
	{

		audiocomponent = GetComponent<AudioSource> ();
		cameracubetarget = Vector3.zero;


		platformBackSpeed = 3f;

		playerPosInt = 0;
		anim = GetComponent<Animator>();
		anim.speed = animspeed = 1f;
		// Middle lane at ground height 15.85, the same y that fall restores.
		targetPosition = new Vector3(99f,15.85f,-64.5f);
		oneMOve = false;

		previousplayerpos = 0;

	}
	

	void Update ()
	{

		foreach (Touch touch in Input.touches) {

			if (touch.phase == TouchPhase.Began) {
				fp = touch.position;
				lp = touch.position;
			}

			if (touch.phase == TouchPhase.Ended) {
				lp = touch.position;
				
				// Left swipe: the finger moved more than 80 pixels left and further horizontally
				// than vertically. Example: start (300,200) and end (150,230) give 150 > 80 and
				// 150 > 30.
				if (fp.x - lp.x > 80 && Mathf.Abs(fp.x - lp.x) > Mathf.Abs(fp.y - lp.y)) 
				{

					if(death.bound != true){
					// Tilts 20 degrees left; resetleft turns back 0.2 s later, so the facing ends
					// where it began.
					transform.Rotate(new Vector3(0,-20,0));
						audiocomponent.PlayOneShot(turn,1f);
						Invoke("resetleft",0.2f);
						anim.SetBool("temp",true);
						Invoke("turnlfalse",0.3f);
						// From lane 1, previous becomes 1 and the target moves to lane 0; a second
						// left swipe stores 0 and moves to lane -1 (z -64.18).
						if(playerPosInt != -1)
							previousplayerpos = playerPosInt;
						if(playerPosInt == 1){
							targetPosition = new Vector3(99f,15.85f,-64.5f);
							playerPosInt = 0;
						}else if(playerPosInt == 0){
							targetPosition = new Vector3(99f,15.85f,-64.18f);
							playerPosInt = -1;
						}else{
							// Already in lane -1: the tilt, sound and timers above still run, and
							// return exits Update, so the SmoothDamp step is skipped this frame.
							return;
						}
						
						// Turning out of a slide cancels down; during a jump the turn bool is
						// cleared so the jump animation continues.
						if(anim.GetCurrentAnimatorStateInfo(0).IsName("down")){
							anim.SetBool("turnl",true);
							anim.SetBool("down",false);
						}else if(anim.GetCurrentAnimatorStateInfo(0).IsName("jump")){
							anim.SetBool("turnl",false);
						}else{
							anim.SetBool("turnl",true);		

						}


					}
				}else if(fp.x - lp.x < -80 && Mathf.Abs(fp.x - lp.x) > Mathf.Abs(fp.y - lp.y))
				{
					// Mirror of the left case: a swipe of more than 80 pixels to the right moves
					// lane -1 to 0 and lane 0 to 1.
					if(death.bound !=true)
					{

					transform.Rotate(new Vector3(0,20,0));
						Invoke("resetrite",0.2f);
						audiocomponent.PlayOneShot(turn,1f);
						anim.SetBool("temp",true);
						Invoke("turnrfalse",0.3f);
						if(playerPosInt != 1)
							previousplayerpos = playerPosInt;
						if(playerPosInt == -1){
							targetPosition = new Vector3(99f,15.85f,-64.5f);
							playerPosInt = 0;
						}else if(playerPosInt == 0){
							targetPosition = new Vector3(99f,15.85f,-64.784f);
							playerPosInt = 1;
						}else{
							return;
						}

						if(anim.GetCurrentAnimatorStateInfo(0).IsName("down")){
							anim.SetBool("turnr",true);
							anim.SetBool("down",false);
						}else if(anim.GetCurrentAnimatorStateInfo(0).IsName("jump")){
							anim.SetBool("turnr",false);
						}else{
							anim.SetBool("turnr",true);		

						}
					}
				}else if (fp.y - lp.y > 50 ){

					// Down code here
					audiocomponent.PlayOneShot(down,1f);
					//Prevent double Call
					if (anim.GetCurrentAnimatorStateInfo(0).IsName("down"))
						return;

					// A downward swipe of more than 50 pixels (screen y grows upward) starts a
					// slide; fall drops the target to ground so a slide cancels a jump's rise, and
					// downfalse restores running after 0.75 s.
					if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump")) {

						anim.SetBool("running",false);
						anim.SetBool("jump",false);
						anim.SetBool("down",true);
						fall();


						Invoke("downfalse",0.75f);

					}else{

						anim.SetBool("down",true);
						anim.SetBool("running",false);
						anim.SetBool("jump",false);
						fall();
						Invoke("downfalse",0.75f);
					}

				}else if (fp.y - lp.y < -60 && !death.bound) {

					// Up code here
					anim.speed = 1f;
					// An upward swipe of more than 60 pixels jumps while death.bound is false;
					// during an ongoing jump it returns without another rise.
					if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump"))
						return;
					
						if (anim.GetCurrentAnimatorStateInfo(0).IsName("down")) {
							// From a slide the rise is 0.18, otherwise 0.16. Example: ground y
							// 15.85 gives a target of 16.03 here, and fall sets it back to 15.85
							// after 0.6 s.
							targetPosition = targetPosition + new Vector3 (0f, 0.18f, 0f);
							anim.SetBool("running",false);
							anim.SetBool("jump",true);
							anim.SetBool("down",false);
							// run clears jump after 0.1 s, so jump is only set long enough for the
							// Animator to pick it up.
							Invoke("run",0.1f);

						}else{
				
							targetPosition = targetPosition + new Vector3 (0f, 0.16f, 0f);
							anim.SetBool("running",false);
							anim.SetBool("jump",true);
							Invoke("run",0.1f);
						}

					
					
						Invoke("fall",0.6f);

					audiocomponent.PlayOneShot(jump,0.7f);


				}

				oneMOve = false;
			}
		}


		// The left arrow repeats the left-swipe logic, including the early return in lane -1,
		// which also skips the remaining key checks.
		if (Input.GetKeyDown (KeyCode.LeftArrow) && death.bound != true) {
			transform.Rotate(new Vector3(0,-20,0));
			audiocomponent.PlayOneShot(turn,1f);
			Invoke("resetleft",0.2f);
			anim.SetBool("temp",true);
			Invoke("turnlfalse",0.3f);
			if(playerPosInt != -1)
				previousplayerpos = playerPosInt;
			if(playerPosInt == 1){
				targetPosition = new Vector3(99f,15.85f,-64.5f);
				playerPosInt = 0;
			}else if(playerPosInt == 0){
				targetPosition = new Vector3(99f,15.85f,-64.18f);
				playerPosInt = -1;
			}else{
				return;
			}

			if(anim.GetCurrentAnimatorStateInfo(0).IsName("down")){
				anim.SetBool("turnl",true);
				anim.SetBool("down",false);
			}else if(anim.GetCurrentAnimatorStateInfo(0).IsName("jump")){
				anim.SetBool("turnl",false);
			}else{
				anim.SetBool("turnl",true);		

			}
		
		}



		// The right arrow mirrors the left arrow, with lane 1 at z -64.784 as the edge.
		if (Input.GetKeyDown (KeyCode.RightArrow) && death.bound != true) {

			transform.Rotate(new Vector3(0,20,0));
			Invoke("resetrite",0.2f);
			audiocomponent.PlayOneShot(turn,1f);
			anim.SetBool("temp",true);
			Invoke("turnrfalse",0.3f);
			if(playerPosInt != 1)
				previousplayerpos = playerPosInt;
			if(playerPosInt == -1){
				targetPosition = new Vector3(99f,15.85f,-64.5f);
				playerPosInt = 0;
			}else if(playerPosInt == 0){
				targetPosition = new Vector3(99f,15.85f,-64.784f);
				playerPosInt = 1;
			}else{
				return;
			}
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("down")){
				anim.SetBool("turnr",true);
				anim.SetBool("down",false);
			}else if(anim.GetCurrentAnimatorStateInfo(0).IsName("jump")){
				anim.SetBool("turnr",false);
			}else{
				anim.SetBool("turnr",true);		

			}
		}



		// The up arrow clears temp first; from a turn state it also clears both turn bools before
		// jumping, and the rise is 0.16 in every branch.
		if (Input.GetKeyDown (KeyCode.UpArrow)) {

			anim.SetBool("temp",false);
			// Up code here

			if(death.bound != true){
			audiocomponent.PlayOneShot(jump,0.7f);
			anim.speed = 1f;
			if (anim.GetCurrentAnimatorStateInfo (0).IsName ("jump"))
				return;

				if (anim.GetCurrentAnimatorStateInfo(0).IsName("down")) {
					targetPosition = targetPosition + new Vector3 (0f, 0.16f, 0f);
					anim.SetBool("running",false);
					anim.SetBool("jump",true);
					anim.SetBool("down",false);
					Invoke("run",0.1f);

				}else if(anim.GetCurrentAnimatorStateInfo(0).IsName("turnr")){
					anim.SetBool("temp",false);
					anim.SetBool("turnr",false);
					anim.SetBool("turnl",false);
					targetPosition = targetPosition + new Vector3 (0f, 0.16f, 0f);
					anim.SetBool("running",false);
					anim.SetBool("jump",true);
					Invoke("run",0.1f);
				}else if(anim.GetCurrentAnimatorStateInfo(0).IsName("turnl")){
					anim.SetBool("temp",false);
					anim.SetBool("turnr",false);
					anim.SetBool("turnl",false);
					targetPosition = targetPosition + new Vector3 (0f, 0.16f, 0f);
					anim.SetBool("running",false);
					anim.SetBool("jump",true);
					Invoke("run",0.1f);
				}else{
					
					targetPosition = targetPosition + new Vector3 (0f, 0.16f, 0f);
					anim.SetBool("running",false);
					anim.SetBool("jump",true);
					Invoke("run",0.1f);
				}
				
				Invoke("fall",0.6f);
			}

		}

		// The down arrow is not gated by death.bound; the clip plays after the state change, and
		// not at all when already sliding.
		if (Input.GetKeyDown (KeyCode.DownArrow)) {

			//Prevent double Call
			if (anim.GetCurrentAnimatorStateInfo(0).IsName("down")){
				return;
			}

			if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump")) {

				anim.SetBool("running",false);
				anim.SetBool("jump",false);
				anim.SetBool("down",true);
				fall();
				Invoke("downfalse",0.75f);
				
			}else{
				
				//Down code here 
				anim.SetBool("down",true);
				anim.SetBool("running",false);
				anim.SetBool("jump",false);
				fall();
				Invoke("downfalse",0.75f);
			}
			audiocomponent.PlayOneShot(down,1f);
			
		}


		// F and B nudge the static speed by 0.5, the same step as the click handlers.
		if (Input.GetKeyDown (KeyCode.F)) {
			platformBackSpeed += 0.5f;
			
		}

		// A sets the right-turn bool for 0.2 s; turnf then clears it and resumes running.
		if (Input.GetKeyDown (KeyCode.A)) {
			anim.SetBool("turnr",true);
			anim.SetBool("running",false);
			Invoke("turnf",0.2f);
		}

		if (Input.GetKeyDown (KeyCode.B)) {
			platformBackSpeed -= 0.5f;
		}


		// Lane, jump and fall changes reach the transform only through this target.
		transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);

	}


	/// <summary>
	/// Undoes the -20 degree tilt applied by a left turn.
	/// </summary>
	void resetleft(){
		transform.Rotate(new Vector3(0,20,0));
	}

	void resetrite(){
		transform.Rotate(new Vector3(0,-20,0));
	}

	/// <summary>
	/// Same +0.5 step as the F key; no upper or lower bound is applied here or in clickonbrake.
	/// </summary>
	public void clickonaccelerate(){
		platformBackSpeed += 0.5f;
	}

	public void clickonbrake(){
		platformBackSpeed -= 0.5f;
	}

	/// <summary>
	/// Runs after Update's move, so the camera cube follows the final position. The first step
	/// moves x and z 10% of the gap each frame and keeps the cube's own y; the second moves y 5%
	/// toward the character.
	/// </summary>
	void LateUpdate(){
	


		Vector3 cubetarget = new Vector3 (transform.position.x, cameracube.transform.position.y, transform.position.z);
		cameracube.transform.position = Vector3.Lerp (cameracube.transform.position,cubetarget,0.1f);


		cameracube.gameObject.transform.position = Vector3.Lerp (cameracube.gameObject.transform.position,new Vector3(cameracube.gameObject.transform.position.x,transform.position.y,cameracube.gameObject.transform.position.z),0.05f);



	}

	/// <summary>
	/// Invoked 0.1 s after a jump starts.
	/// </summary>
	public void run()
	{
			anim.SetBool("running",true);
			anim.SetBool("jump",false);
		
	}

	/// <summary>
	/// Invoked 0.75 s after a slide starts.
	/// </summary>
	public void downfalse(){

		anim.SetBool("down",false);
		anim.SetBool("running",true);
	}

	public void turnf()
	{
		anim.SetBool("turnr",false);
		anim.SetBool("running",true);
	}


	/// <summary>
	/// Keeps the lane's x and z and resets only the height to ground, ending a jump's rise; slides
	/// call it directly and jumps invoke it after 0.6 s.
	/// </summary>
	public void fall()
	{
		targetPosition = new Vector3(targetPosition.x,15.85f, targetPosition.z);
	}



	/// <summary>
	/// Maps the stored previous lane back to its position; any value other than 0 or -1 lands in
	/// lane 1.
	/// </summary>
	public void reverseposition(){

		if(previousplayerpos == 0){
			targetPosition = new Vector3(99f,15.85f,-64.5f);
			playerPosInt = 0;
		}else if(previousplayerpos == -1){
			targetPosition = new Vector3(99f,15.85f,-64.18f);
			playerPosInt = -1;

		}else{
			targetPosition = new Vector3(99f,15.85f,-64.784f);
			playerPosInt = 1;

		}
	}

	void OnCollisionEnter(Collision other){

		// Only objects tagged rola send the character back to the previous lane.
		if(other.gameObject.tag == "rola"){
			reverseposition();
		}
	}

	/// <summary>
	/// Invoked 0.3 s after a left turn starts.
	/// </summary>
	public void turnlfalse()
	{
		anim.SetBool("turnl",false);
	}
	public void turnrfalse()
	{
		anim.SetBool("turnr",false);
	}
}
