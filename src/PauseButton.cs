using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class PauseButton : MonoBehaviour {
	
	public Button  pause;
	public Sprite pauseImage;
	public Sprite resumeImage;
	int presses;
	public GameObject gameOver;
	

	void Start()
	{
	Time.timeScale=1;	
	}
	

public void Pause()
{
 pause.image.overrideSprite=resumeImage;  	
Time.timeScale=0;
gameOver.SetActive(true);
gameOver.GetComponent<Animator>().Play("gameover");
StartCoroutine("pausecount");
}

public void Resume()
{
  pause.image.overrideSprite=pauseImage;  
  Time.timeScale=1;
  StopCoroutine("pausecount");

   gameOver.GetComponent<Animator>().Play("gameovergo");
   Invoke("GameOverHide",1f);

}

void GameOverHide()
{
gameOver.SetActive(false);
}

   /// <summary>
   /// Unity calls this both when the app loses focus and when it returns; only leaving while playing
   /// pauses, as a first press would, so the next press resumes.
   /// </summary>
   void OnApplicationPause(bool paused)
   {
   if(paused && presses==0)
   PauseIT();
   }

public void PauseIT()
{
// presses alternates: the first press pauses, the second resumes and resets it to 0.
presses++;
if(presses==1)
Pause();
if(presses==2)
{
presses=0;	
Resume();
}	
}
IEnumerator pausecount()
{


   // Waits in real time because timeScale is 0 while paused.
   float waitTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < waitTime)
		{
		yield return 0;
		}
		




GameObject.FindGameObjectWithTag("AD").GetComponent<AdmofiUIManager>().AdShowInterstial();

}



}
