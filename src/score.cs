/*
 * Tracks the run's score, level and high score, and shows the coin and bone counters kept in
 * PlayerPrefs. The score grows by 4 times the level per second while death.paused is false. Each
 * time it passes levelScore, which starts at 50 and doubles, LevelUp speeds up puppycontroller, up
 * to level 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

private float score;
	public Text scoreTxt;
	public Text coinstext;
	public Text bonetext;
	int HighScore;
	public float speedInc;
	private int Level = 1;
	private int maxLevels = 10;
	private float levelScore; 
	public Image coinsbar;
	public static float fillamount;
	public GameObject allcoins;
	public GameObject coinsreward;
	bool lesscoins ;
	// Use this for initialization
	void Start () {
		Level = 1;	
		levelScore = 50;
		lesscoins =false;
		PlayerPrefs.SetInt ("coincounter", 0);
		PlayerPrefs.SetInt ("bonecounter", 0);
		coinsreward.SetActive (false);

		restart ();
	}

	public void restart()
	{
		Level = 1;	
		levelScore = 50;
		score = 0;
		HighScore = PlayerPrefs.GetInt ("HighScore", 0);
	}
	// Update is called once per frame
	void Update () {
		coinsbar.fillAmount = fillamount;
		// A full bar drains 0.01 per frame and adds one coin per step, paying about 100 coins
		// before the reward image hides.
		if(fillamount >= 1)
		{
			coinsreward.SetActive (true);
			lesscoins=true ;
		}
		if( lesscoins )
		{
			fillamount -= 0.01f;
			PlayerPrefs.SetInt ("coincounter", PlayerPrefs.GetInt ("coincounter") + 1);


		}
		if (fillamount <= 0) {
			lesscoins = false;
			coinsreward.SetActive (false);
		
		}
		if(!death.paused)
		score += Time.deltaTime * 4 * (Level);
		int bonecounter = PlayerPrefs.GetInt ("bonecounter");
		bonetext.text = bonecounter.ToString ();
		scoreTxt.text = ((int)score).ToString ();
		int coincounter = PlayerPrefs.GetInt ("coincounter");

		if( coinstext )
		coinstext.text = coincounter.ToString ();






		if ((int)score > HighScore) {
			HighScore = (int)score;
			PlayerPrefs.SetInt ("HighScore", HighScore);
			PlayerPrefs.Save ();
		}
		// Passing 50 reaches level 2, raises the threshold to 100 and makes the score grow 8 per
		// second.
		if (score > levelScore) {
			LevelUp ();
		}

	}
		

	void LevelUp()
	{
		if (Level == maxLevels)
			return;
		
	
		levelScore *= 2;
		Level++;
		puppycontroller.animspeed += 0.05f;
		puppycontroller.platformBackSpeed += speedInc;

	}

}
