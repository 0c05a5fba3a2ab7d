/*
 * Shows one-time tutorial cards that pause the game, each remembered in PlayerPrefs so it never
 * reappears. ResumeGame waits a real-time second, frees the player and shows the next card; Igetit
 * closes a card and restores time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {
	public GameObject tut;
	public Image tutImage;
	public Sprite tut2;
	public Sprite tut3;
	int i;

	 public void ResumeGame()
	{
	StartCoroutine(count());
	}

	 IEnumerator count()
	 {
		// Real time is used because cards set timeScale to 0, under which a scaled wait would
		// never end.
		float waitTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < waitTime)
		{
			yield return 0;
		}
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController_tut>().donthing=false;
		 tutorial();
	 }

	public void tutorial()
	{
		if(Application.loadedLevel==2)
		{
			// i counts calls, even ones whose card was already seen, so the third call checks
			// tut3.
			i++;
			switch(i)
			{
			case 1:
				if(PlayerPrefs.GetInt("tut1")==0)
				{
					PlayerPrefs.SetInt("tut1",1);
					tut.SetActive(true);
					Time.timeScale=0;
				}
				break;
			case 2:
				 if(PlayerPrefs.GetInt("tut2")==0)
				{
				   PlayerPrefs.SetInt("tut2",1);
				   tutImage.overrideSprite=tut2;
				    tut.SetActive(true);
				   Time.timeScale=0;
				}
				 break;
			default:
				if(PlayerPrefs.GetInt("tut3")==0)
				{
				   PlayerPrefs.SetInt("tut3",1);
				   tutImage.overrideSprite=tut3;
					tut.SetActive(true);
				   Time.timeScale=0;
				}
				break;
			}
		}
		else
		{
			if(PlayerPrefs.GetInt("tut4")==0)
			{
				PlayerPrefs.SetInt("tut4",1);
				tutImage.overrideSprite=tut2;
				Time.timeScale=0;
				tut.SetActive(true);
			}
		}
	}
	public void Igetit()
	{
		Time.timeScale=1;
		tut.SetActive(false);

	}
}
