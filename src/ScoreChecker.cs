/*
 * Runs a level's countdown and pickup counters, then the results screen. ImDone stops the
 * countdown and starts StarChecker. StarChecker awards up to three stars: at least 90% of gems,
 * all treasure, and time left. Each star pays 1000 food the first time, tracked under the
 * PlayerPrefs key in its LevelFirstTime field, or 200 after that, and the total is added to
 * "Food". The navigation buttons only act once OKTOMOVE is set at the end of that tally. Next
 * steps through four story panels before nextLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScoreChecker : MonoBehaviour {

	public int num_Gems;
	public float time;
	public int num_Treasure = 3;
	float n;
	public int storylist;
	public Text TimeText;
	public Text Gems_Text_temp;
	public Text Treasure_Text_temp;
	public Image star1;
	public Image star2;
	public Image star3;
	public Text gems_Text;
	public Text Treasure_Text;
	public Text Time_Text;
	public Text Total_Text;
	public Sprite star;
	int TempGems;
	int TempTreasure;
	public Animator scoreAnim;
	public AudioSource AudioOther;
	public AudioClip star_CLip;
	public Animator s1Anim;
	public Animator s2Anim;
	public Animator s3Anim;
	public float duration = 0.5f;
	public string LevelFirstTime1;
	public string LevelFirstTime2;
	public string LevelFirstTime3;
	public string LevelStatus;
	int Food1;
	int Food2;
	int Food3;
	int counterhelp;
	bool OKTOMOVE;
	public Text MainFood_text;
	public SceneLoader sceneDest;
	public Animator StoryPanel;
	public Animator st1;
	public Animator st2;
	public Animator st3;
	public Animator st4;
	public Image StImage1;
	public Image StImage2;
	public Image StImage3;
	public Image StImage4;
	public Sprite ch1;
	public Sprite ch2;
	public Sprite ch3;
	public Sprite ch4;
	public Text storyText1;
	public Text storyText2;
	public Text storyText3;
	public Text storyText4;
	public string StoryLine1;
	public string StoryLine2;
	public string StoryLine3;
	public string StoryLine4;
	public AudioClip v1;
	public AudioClip v2;
	public AudioClip v3;
	public AudioClip v4;

	void Start () {
		FoodUpdater ();
		count = true;
	}

	public void FoodUpdater()
	{
		// The same stored total is refreshed again when StarChecker finishes.
		MainFood_text.text = ""+ PlayerPrefs.GetInt ("Food");
	}
	bool count;
	string min,sec,m_sec;
	void Update () {
		// Counts down until ImDone clears count; for example, time 125.4 shows 02:05.
		if (count && time > 0) {
			time -= Time.deltaTime;
			min = Mathf.Floor (time / 60).ToString ("00");
			sec = Mathf.Floor (time % 60).ToString ("00");
			TimeText.text = "" + min + ":" + sec ;
			if(time <= 0){
				TimeText.text = "00:00:00";
			}
		}
	}

	public void ImDone()
	{
		scoreAnim.gameObject.SetActive (true);
		count = false;
		scoreAnim.Play ("ScoreResult_Come");
		ScoreCheck ();

	}
	public void GemsTaken(){
		TempGems++;
		Gems_Text_temp.text = "" + TempGems + "/" + num_Gems;
	}

	public void TreasureTaken(){
		TempTreasure ++;
		Treasure_Text_temp.text = ""+ TempTreasure + "/3";
	}

	public void ScoreCheck(){
		StartCoroutine (StarChecker());
		// Unlocks the next level only when the stored "Level" has not passed this scene. At scene
		// 5 with Level 3 it becomes 4; replaying scene 5 or 3 leaves it unchanged.
		if(PlayerPrefs.GetInt("Level") < Application.loadedLevel - 1)
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
	}

	IEnumerator StarChecker(){
		var waitTime = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < waitTime)
			yield return 0;
		int start = 0;
		// This uses an integer percentage: 9 of 10 gems gives 90 and earns the star, while 8 of 9
		// gives 88 and does not.
		if (TempGems * 100 / num_Gems > 89) {
			star1.overrideSprite = star;
			AudioOther.PlayOneShot (star_CLip);
			s1Anim.Play ("star");

			// A key still at 0 marks the star's first award, which pays 1000 and increments
			// LevelStatus; a later earn pays 200.
			if(PlayerPrefs.GetInt(LevelFirstTime1) == 0)
			{
				PlayerPrefs.SetInt (LevelFirstTime1,1);
				Food1 = 1000;
				float timer =0f ;
				while(timer < duration)
				{
					// The shown number climbs linearly: with duration 0.5 and timer 0.25 it reads
					// 500 of 1000.
					float progress = timer/duration;
					counterhelp =(int) Mathf.Lerp(start,Food1,progress);
					gems_Text.text =""+ counterhelp;
					yield return null;
					timer+= Time.deltaTime;
				}
				PlayerPrefs.SetInt (LevelStatus, PlayerPrefs.GetInt (LevelStatus) + 1);
				gems_Text.text =""+ Food1;

			}else{
				Food1 = 200;
				float timer =0f ;
				while(timer < duration)
				{
					float progress = timer/duration;
					counterhelp =(int) Mathf.Lerp(start,Food1,progress);
					gems_Text.text =""+ counterhelp;
					yield return null;
					timer+= Time.deltaTime;
				}
				gems_Text.text =""+ Food1;
			}
		}
		if (TempTreasure == num_Treasure) {
			star2.overrideSprite = star;
			AudioOther.PlayOneShot (star_CLip);
			s2Anim.Play ("star");

			if(PlayerPrefs.GetInt(LevelFirstTime2) == 0)
			{
				PlayerPrefs.SetInt (LevelFirstTime2,1);
				Food2 = 1000;
				float timer =0f ;
				while(timer < duration)
				{
					float progress = timer/duration;
					counterhelp =(int) Mathf.Lerp(start,Food2,progress);
					Treasure_Text.text =""+counterhelp;
					yield return null;
					timer+= Time.deltaTime;
				}
				PlayerPrefs.SetInt (LevelStatus, PlayerPrefs.GetInt (LevelStatus) + 1);
				Treasure_Text.text =""+Food2;
			}else{
				Food2 = 200;
				float timer =0f ;
				while(timer < duration)
				{
					float progress = timer/duration;
					counterhelp =(int) Mathf.Lerp(start,Food2,progress);
					Treasure_Text.text =""+counterhelp;
					yield return null;
					timer+= Time.deltaTime;
				}
				Treasure_Text.text =""+Food2;
			}
		}
		// The time star is earned when the countdown had not reached 0 by the time ImDone stopped
		// it.
		if (time > 0) {
			star3.overrideSprite = star;
			AudioOther.PlayOneShot (star_CLip);
			s3Anim.Play ("star");

			if(PlayerPrefs.GetInt(LevelFirstTime3) == 0)
			{
				PlayerPrefs.SetInt (LevelFirstTime3,1);
				Food3 =1000;
				float timer =0f ;
				while(timer < duration)
				{
					float progress = timer/duration;
					counterhelp =(int) Mathf.Lerp(start,Food3,progress);
					Time_Text.text =""+counterhelp;
					yield return null;
					timer+= Time.deltaTime;
				}

				PlayerPrefs.SetInt (LevelStatus, PlayerPrefs.GetInt (LevelStatus) + 1);
				Time_Text.text =""+Food3;
			}else{
				Food3 = 200;
				float timer =0f ;
				while(timer < duration)
				{
					float progress = timer/duration;
					counterhelp =(int) Mathf.Lerp(start,Food3,progress);
					Time_Text.text =""+counterhelp;
					yield return null;
					timer+= Time.deltaTime;
				}
				Time_Text.text =""+Food3;
			}
		}
		// A star not earned leaves its FoodN at 0, so two first-time stars and one repeat,
		// 1000+1000+200, add 2200.
		PlayerPrefs.SetInt ("Food", PlayerPrefs.GetInt ("Food") + (Food1 + Food2 + Food3));
		float timer1 =0f ;
		while(timer1 < duration)
		{
			float progress =timer1/duration;
			counterhelp =(int) Mathf.Lerp(start,(Food1 + Food2 + Food3),progress);
			Total_Text.text =""+counterhelp;
			yield return null;
			timer1+= Time.deltaTime;
		}
		Total_Text.text =""+(Food1 + Food2 + Food3);
		MainFood_text.text = ""+ PlayerPrefs.GetInt ("Food");
		// Until this point, the home, restart and next buttons do nothing.
		OKTOMOVE = true;
	}

	public void homeButton(){
		if (OKTOMOVE) {
			sceneDest.Destroyer();
			// Loads scene 1 with next_status 0; nextLevel loads the same scene with a nonzero
			// status.
			PlayerPrefs.SetInt ("next_status", 0);
			Application.LoadLevel (1);
		}
	}

	public void Restartbutton(){
		if (OKTOMOVE) {
			PlayerPrefs.SetInt ("PlayerPos", 0);
			Application.LoadLevel (Application.loadedLevel);
		}
	}
	
	public void nextLevel(){
		if (OKTOMOVE) {
			// Maps the scene index to a status in groups of eight: scenes 2–9 give 1, 10–17 give
			// 2, 18–25 give 3 and 26–33 give 4; any other index leaves the stored value unchanged.
			if (Application.loadedLevel > 1 && Application.loadedLevel < 10) {
				PlayerPrefs.SetInt ("next_status", 1);
			} else if (Application.loadedLevel > 9 && Application.loadedLevel < 18) {
				PlayerPrefs.SetInt ("next_status", 2);
			} else if (Application.loadedLevel > 17 && Application.loadedLevel < 26) {
				PlayerPrefs.SetInt ("next_status", 3);
			} else if (Application.loadedLevel > 25 && Application.loadedLevel < 34) {
				PlayerPrefs.SetInt ("next_status", 4);
			}
			Application.LoadLevel (1);
		}
	}
	
	public void Next()
	{
		// Calls 1 to 4 reveal the story panels in order, and the first also swaps the results
		// panel for the story panel. The fifth and any later call go to nextLevel, which still
		// needs OKTOMOVE.
		storylist ++;
		switch(storylist){
		case 1 :
			scoreAnim.Play ("ScoreResult_Go");
			StoryPanel.gameObject.SetActive(true);
			StoryPanel.Play("Score_Come");
			StImage1.overrideSprite = ch1;
			storyText1.text = StoryLine1;
			st1.Play("Story1");
			AudioOther.PlayOneShot(v1);
			break;
		case 2 :
			StImage2.overrideSprite = ch2;
			storyText2.text = StoryLine2;
			st2.Play("Story2");
			AudioOther.PlayOneShot(v2);
			break;
		case 3 :
			StImage3.overrideSprite = ch3;
			storyText3.text = StoryLine3;
			st3.Play("Story3");
			AudioOther.PlayOneShot(v3);
			break;
		case 4 :
			StImage4.overrideSprite = ch4;
			storyText4.text = StoryLine4;
			st4.Play("Story4");
			AudioOther.PlayOneShot(v4);
			break;
		case 5 :
			nextLevel();
			break;
		default :
			nextLevel();
			break;

		}
	}
}
