/*
 * Runs the character's game flow: idle menu, starting a run, pickups, death and revival. Start
 * picks a random starting rotation for the environment and calls idle. taptorun or
 * helpimagefunction calls playgame, which hands over control 1.5 seconds later in disableanimator.
 * A collision with anything not tagged ignore, bound or rola ends the run, and half a second later
 * time stops and the death panel shows. Revival by gem, rewarded video or resume shows the coins
 * again and keeps the collider off for a few seconds while a shield shows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class death : MonoBehaviour {
	public Animator anim;

	public GameObject env;
	float rotation;
	public GameObject deathpanel;
	public GameObject puppycollider;
	public GameObject coin;
	float difference;

	Vector3 newRotation;
	float back;
	public static bool bound;
	public GameObject animcamera;
	public GameObject maincamera;
	public GameObject  gameplay;
	public GameObject mainmenu ;
	public GameObject totalcoinsimage;
	public GameObject totalgemsimage;
	public int[] startpositions;
	public GameObject sheild;
	public GameObject pausepanel;
	public GameObject pausebutton;
	public static bool paused ;
	public Text countdown;
	public Transform cameraposition;
	public Image magnetbar;
	public bool order;
	public GameObject magnetcanvas;
	public float magnettime;
	public float magnetduration = 6f;
	private GameObject tempmagnet;
	Vector3 deathAngles;
	Vector3 startAngles;
	public AudioClip coindrop;
	AudioSource audiosource;
	public GameObject mainmenusound;
	public GameObject barkaudio;
	public GameObject puppyfailed;
	public GameObject puppygameplaysound;
	Queue<GameObject> tempquads = new Queue<GameObject> ();
	public GameObject magnetanimation;
	public Text deathtextgems;
	int temp;
	public GameObject petselectionmenu;
	public GameObject petselectioncameta;
	public GameObject mainanimcamera;
	public GameObject helpimage;
	void Start () {
		audiosource = GetComponent<AudioSource> ();
		// Overrides the inspector value. Each pickup starts the magnet at this duration.
		magnetduration = 10f;
		startAngles = env.gameObject.transform.eulerAngles;
		// The integer Random.Range returns 0, 1 or 2, so startpositions needs at least three
		// entries and only those are used.
		startAngles.y = startpositions [Random.Range (0, 3)];
		env.gameObject.transform.eulerAngles = startAngles;

		countdown.text = string.Empty;
		back = 0.2f;
		bound = false;
		anim = GetComponent<Animator> ();

		idle ();

	}

	void Update () 
	{
		// A rewarded video reports through the "life" preference; resetting it to 0 before calling
		// rewarded applies the reward once.
		if (PlayerPrefs.GetInt ("life") == 1) {
		
			PlayerPrefs.SetInt ("life", 0);
		
			rewarded ();
		}

		if (coinMagnetEffect.magnetActive) {
			// The bar shows magnettime over magnetduration, so with a 10-second duration it reads
			// 0.6 after 4 seconds.
			if (magnettime > 0) {
				magnetanimation.SetActive (true);
				magnetcanvas.SetActive (true);
				magnettime -= Time.deltaTime;
				magnetbar.fillAmount = magnettime / magnetduration;
				// The magnet ends when one second remains, so it lasts about 9 seconds and the bar
				// never drops below 0.1.
				if (magnettime <= 1) {
					magnetanimation.SetActive (false);
					magnetcanvas.SetActive (false);
					coinMagnetEffect.magnetActive = false; 
				}
			} else {
				magnetcanvas.SetActive (false);
				coinMagnetEffect.magnetActive = false; 
			}
		} else {
			magnetcanvas.SetActive (false);
			magnetanimation.SetActive (false);
			
			// end of magnet
		}

	}

	/// <summary>
	/// Faces the character 170 degrees about y and stops environment rotation and movement; paused
	/// stops Score from counting.
	/// </summary>
	public void idle(){
	
		pausebutton.SetActive (false);
		transform.rotation =Quaternion.AngleAxis(170f, Vector3.up);
		env.GetComponent<EnvironmentRotation> ().enabled = false;
		GetComponent<CharacterController> ().enabled = false;

		paused = true;
		totalgemsimage.SetActive (true);
		totalcoinsimage.SetActive (true);
		mainmenu.SetActive (true);
		gameplay.SetActive (false);

	}

	public void taptorun(){
	
	
		// "firsttime" becomes 1 on the first death, so until then the help image shows and
		// helpimagefunction starts the game instead.
		if (PlayerPrefs.GetInt ("firsttime") == 1) {		
			petselectionmenu.SetActive(false);
			petselectioncameta.SetActive(false);
			mainanimcamera.SetActive(true);
		gamemanager.escape=false ;
		mainmenusound.SetActive(false);
			playgame();
		AdsManager.ShowBanner ();
		} else {
			helpimage.SetActive(true);
		}


	}

	public void helpimagefunction (){
		helpimage.SetActive(false);
		petselectionmenu.SetActive(false);
		petselectioncameta.SetActive(false);
		mainanimcamera.SetActive(true);
		gamemanager.escape=false ;
		mainmenusound.SetActive(false);
		
		playgame();
	}

	public void playgame()
	{
		totalgemsimage.SetActive (false);
		totalcoinsimage.SetActive (false);
		gameplay.SetActive (true);
		mainmenu.SetActive (false);
		GetComponent<CharacterController> ().enabled = true;
		transform.Rotate (0, -80f, 0);
		// The -80 degree turn is applied to idle's 170-degree facing before the character is
		// placed at a fixed start point.
		transform.position = new Vector3 (99f, 15.85f, -64.49f);
		maincamera.GetComponent<Animator> ().enabled = true;
		puppygameplaysound.SetActive (true);
		// The camera animator plays for 1.5 seconds before disableanimator turns it off and starts
		// the run.
		Invoke ("disableanimator" , 1.5f);

	}

	/// <summary>
	/// Clears paused and enables puppycontroller and environment rotation, which makes the run
	/// live.
	/// </summary>
	public void disableanimator(){
	

		paused = false;
		barkaudio.SetActive (true);
		pausebutton.SetActive (true);
		anim.SetBool("play", true);
		maincamera.GetComponent<Animator> ().enabled = false;
		env.GetComponent<EnvironmentRotation> ().enabled = true;
		GetComponent<puppycontroller> ().enabled = true;
		Invoke ("disablebarkaudio", 0.3f);
	
		}
	public void disablebarkaudio(){
		barkaudio.SetActive (false);
	}
	void OnCollisionEnter(Collision other)
	{
		// Every collider tag other than these three counts as a fatal hit.
		if (other.collider.tag != "ignore" && other.collider.tag != "bound" && other.collider.tag != "rola") {
			PlayerPrefs.SetInt ("firsttime", 1);
			// The run's coincounter is added to the saved total and written at once.
			PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") + PlayerPrefs.GetInt ("coincounter"));
			PlayerPrefs.Save ();
			deathtextgems.text=PlayerPrefs.GetInt ("totalgems").ToString();
			deathAngles = env.gameObject.transform.eulerAngles;
			coinMagnetEffect.magnetActive = false;
			deathAngles.y = deathAngles.y - 0.15f;
			env.gameObject.transform.eulerAngles = deathAngles;
			puppycollider.SetActive (false);
			anim.SetBool ("death", true);
			anim.SetBool ("running", false);
			anim.SetBool ("life", false);
			GameObject[] totalcoins;
			totalcoins = GameObject.FindGameObjectsWithTag ("coin");
			for (int i = 0; i < totalcoins.Length; i++) {
				// Coins are hidden only through their renderers, which each revival path turns
				// back on.
				totalcoins [i].gameObject.GetComponent<MeshRenderer> ().enabled = false;
			}

			env.GetComponent<EnvironmentRotation> ().enabled = false;
			// FreezeAll stops all physics motion of the body while the death panel is up.
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			paused = true;
			coinMagnetEffect.magnetActive = false;
			gameplay.SetActive (false);
			puppyfailed.SetActive (true);
			Invoke ("disablefailedsound", 3f);
		
			// The delay lets the death animation start before disable sets timeScale to 0.
			Invoke ("disable", 0.5f);
			AdsManager.HideBanner ();
		}
	
	}

	public void disablefailedsound(){
		puppyfailed.SetActive (false);
	
		}

	public void levelfailadd(){
	}
	/// <summary>
	/// Objects tagged anim show their first child while inside this trigger, and OnTriggerExit
	/// hides it again.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "anim")
		{
			print ("in trigger");
			other.gameObject.transform.GetChild (0).gameObject.SetActive (true);
		
		}

		if (other.gameObject.tag == "bound") {
			bound = true;
		}
	if (other.gameObject.tag == "coin") {

			audiosource.PlayOneShot (coindrop, 0.7f);
			// BoxColDis raises the coin counter and the reward bar, then hides the coin for 2.5
			// seconds.
			other.gameObject.GetComponent<coinMagnetEffect>().BoxColDis();
		}
		if (other.gameObject.tag == "bone") {

			other.gameObject.GetComponent<coinRotate>().BoxColDis();
		}

		if (other.gameObject.tag == "magnet") {

				barkaudio.SetActive (true);
				Invoke ("disablebarkaudio", 0.3f);
			// A new pickup restarts the magnet at its full duration rather than adding time.
			magnettime = magnetduration;
		// Only the latest magnet is kept, and enablemagnet shows its child again 1.5 seconds
		// later.
		tempmagnet=	other.gameObject;
			tempmagnet.transform.GetChild(0).gameObject.SetActive(false);
				coinMagnetEffect.magnetActive =true ;
			Invoke ("enablemagnet", 1.5f);
		}
		if (other.gameObject.tag == "quad") {
		
			tempquads.Enqueue (other.gameObject);
			other.gameObject.SetActive (false);
			// Each quad waits in the queue and is shown again one second after it was hidden.
			Invoke ("activatequad",1f);
		}
	
	}

	public void activatequad(){
	
		// Every quad waits the same delay, so first-in-first-out order always shows the quad
		// hidden earliest.
		tempquads.Dequeue ().SetActive (true);
		
	}
	public void enablemagnet(){
	
		tempmagnet.transform.GetChild(0).gameObject.SetActive(true);
		
		}


	void OnTriggerExit(Collider other){
	
		if (other.gameObject.tag == "anim")
		{
			other.gameObject.transform.GetChild (0).gameObject.SetActive (false);
			
		}
		if (other.gameObject.tag == "bound") {
			bound = false;
		}
	}
	/// <summary>
	/// A timeScale of 0 halts all deltaTime-driven motion and scaled Invoke timers until a revival
	/// sets it back to 1.
	/// </summary>
	public void disable(){
Time.timeScale = 0;
		deathpanel.SetActive (true);

		AdsManager.ShowUnityAdmob ();

	}

	public void disableenv()
	{
		env.GetComponent<EnvironmentRotation> ().enabled = false;
	}
	public void enableenv()
	{
		env.GetComponent<EnvironmentRotation> ().enabled = true;
	}

	/// <summary>
	/// Ends the shield period by restoring the collider.
	/// </summary>
	public void activatecollier()
	{
		puppycollider.SetActive (true);
		sheild.SetActive(false);
	}

	public void resume(){
	
		GameObject[] totalcoins;
		totalcoins = GameObject.FindGameObjectsWithTag("coin");

		for (int i = 0; i < totalcoins.Length; i++) {
			totalcoins [i].gameObject.GetComponent<MeshRenderer> ().enabled = true;
		}


anim.SetBool("death",false);
		anim.SetBool("life",true);
		puppycollider.SetActive(false);
		// After resume the character has 2 seconds without a collider.
		Invoke("activatecollier" , 2f);
		sheild.SetActive(true);
	}

	public void home()
	{
		// Reloading the scene runs Start again, which resets bound and, through idle, paused.
		Application.LoadLevel (Application.loadedLevel);
		AdsManager.HideBanner ();
	}

	public void cilckonsavemewithgem()
	{
		// Gem revival needs at least one gem and costs one, but the banner is shown whether or not
		// it succeeds.
		if (PlayerPrefs.GetInt ("totalgems") > 0) {
			PlayerPrefs.SetInt ("totalgems", PlayerPrefs.GetInt ("totalgems") - 1);
			PlayerPrefs.Save ();

			paused = false;
			// make coins visible
			GameObject[] totalcoins;
			totalcoins = GameObject.FindGameObjectsWithTag ("coin");

			for (int i = 0; i < totalcoins.Length; i++) {
				totalcoins [i].gameObject.GetComponent<MeshRenderer> ().enabled = true;
			}

			anim.SetBool ("death", false);
			anim.SetBool ("life", true);
			puppycollider.SetActive (false);
			// Four seconds pass with no collider while the shield shows.
			Invoke ("activatecollier", 4f);
			sheild.SetActive (true);
			deathpanel.SetActive (false);
			Time.timeScale = 1;
			enableenv ();
			gameplay.SetActive (true);
		}
		AdsManager.ShowBanner ();
	}

	public void clickonrewardedvideo()
	{
		AdsManager.ShowRewardedvideo ();
	}

	public void clickonbacktomainfromsetting()
	{
			Time.timeScale = 1;

			// timeScale is global and survives a scene load, so it is set back to 1 first.
			Application.LoadLevel (Application.loadedLevel);

		AdsManager.HideBanner ();
		AdsManager.ShowAdmobInterstitial();
	}


	/// <summary>
	/// Matches the gem revival without spending a gem, and is called from Update once the "life"
	/// preference is set.
	/// </summary>
	public void rewarded()
	{
		gameplay.SetActive (true);
		paused = false;
		deathpanel.SetActive (false);
		anim.SetBool ("death", false);
		anim.SetBool ("life", true);
		GameObject[] totalcoins;
		totalcoins = GameObject.FindGameObjectsWithTag ("coin");
		for (int i = 0; i < totalcoins.Length; i++) {
			totalcoins [i].gameObject.GetComponent<MeshRenderer> ().enabled = true;
		}
		puppycollider.SetActive (false);
		Invoke ("activatecollier", 4f);
		sheild.SetActive (true);
		Time.timeScale = 1;
		enableenv ();
		AdsManager.ShowBanner ();
	}

}
