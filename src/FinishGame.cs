/*
 * When the player enters the trigger, it stops Akuma, shows ob1 and halves game speed, then a
 * coroutine restores full speed and drops the ob bodies before the blast sound plays.
 */
using UnityEngine;
using System.Collections;

public class FinishGame:MonoBehaviour{
	public AkumaScript  Akuma;
	public Rigidbody[] ob;
	public GameObject ob1;
	public PlayerController_tut player;
	public AudioClip blast;
	public AudioSource doe;
        bool blastPlayed;



void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Player")
		{
          StartCoroutine(Finish());
          Akuma.StopAkuma();  
          ob1.SetActive(true);
          Time.timeScale=0.5f;
		}
	}
	IEnumerator Finish()
	{
       // Both deadlines use real time, so the 1.6 s slow motion and the 2.4 s drop delay are not
       // stretched by the halved timeScale.
       float waitTime  = Time.realtimeSinceStartup + 1.6f;
       float waitTime1 = Time.realtimeSinceStartup + 2.4f;
       while(Time.realtimeSinceStartup<waitTime)
       {
       yield return 0;
       }
         Time.timeScale=1;
          while(Time.realtimeSinceStartup<waitTime1)
       {
       yield return 0;
       }
          for(int a=0;a<=(ob.Length)-1;a++)
          {
          ob[a].useGravity=true;
 		  ob[a].isKinematic=false;
          }
           // blastPlayed keeps the blast to a single play even if the finish triggers again.
           if(!blastPlayed)
          {
          blastPlayed=true;
          doe.PlayOneShot(blast);
          }
	}
	
	
}
