/*
 * A swim controller that moves the player right at a fixed rate while its vertical speed rises or
 * falls depending on whether Swim or NotSwim was called last. Movement starts only after
 * GameStart. Trigger contacts handle gems and treasure (pooled particles, rising-pitch sounds,
 * scoring), the finish line (freezes swim control and drifts the player toward reachthere) and
 * danger (ragdoll and game over). Start fills the particle pools, and it must run before any
 * trigger.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;



public class SwimMovement : MonoBehaviour

{

    public GameObject backMove;

    /// <summary>
    /// Vertical speed in units per second; it has no limit and keeps building up in either
    /// direction.
    /// </summary>
    private float up;

    private bool swimStatus;

    /// <summary>
    /// Only true between GameStart and the finish line; while it is false, Update does not move the
    /// player.
    /// </summary>
    public bool gamestart;

    public GameObject playButton;
    public GameObject StartButton;

    public Animator playerAnim;
    /// <summary>
    /// Set at the finish line; from then on Update drifts toward reachthere instead of swimming.
    /// </summary>
    private bool donthing;

    public GameObject Gemshine;

    public ScoreChecker score;

    public GameObject tresureParticle;



    private List<GameObject> shine;



    private List<GameObject> Tshine;



    public int poolAmount = 10;

    public int poolAmountT = 1;



    private bool startSound;

    private float currPitch = 1f;

    public AudioSource audioOther, audioGems, audioCam;

    public AudioClip gemsCollect,hit,treasurecollect,finishaudio;

    public GameObject ragdoll;

    // Start is called before the first frame update

    void Start()

    {

        // Same pooling as the gem and treasure pools: inactive objects, reused in list order.
        shine = new List<GameObject>();





    for (int i = 0; i < poolAmount; i++)



    {

      GameObject obj = Instantiate (Gemshine);

      obj.SetActive(false);

        shine.Add(obj);

      

    }





        Tshine = new List<GameObject>();



    for (int i = 0; i < poolAmountT; i++)



    {

      GameObject obj = Instantiate (tresureParticle);

      obj.SetActive(false);

        Tshine.Add(obj);

      

    }

    }



    // Update is called once per frame

    void Update()

    {

        // The finish-line drift takes priority over swimming.
        if(!donthing)
        {
          if(gamestart)
          {
            if(swimStatus)
            {
                // Vertical speed changes by 11 units per second every second. Example: holding
                // swim for 0.5 s from rest brings up to 5.5, and releasing for 1 s drops it to
                // -5.5.
                up += 11f * Time.deltaTime;
            }
            else
            {
                up-= 11f * Time.deltaTime;
            }
            // Moves 6 units per second right in local space, plus the current vertical speed.
            transform.Translate(new Vector3(6f * Time.deltaTime,up * Time.deltaTime,0f));
          }
        }
        else
        {
          // Covers 0.5% of the remaining distance each frame, so how fast it drifts depends on the
          // frame rate.
          transform.position = Vector3.Lerp(transform.position, reachthere.transform.position,0.005f);
        }
    }

    /// <summary>
    /// Must be assigned before the finish line is reached, because Update reads it once donthing is
    /// true.
    /// </summary>
    public Transform reachthere;



    /// <summary>
    /// Starts the swim animation, turns on movement, hides the start button and starts the
    /// background scrolling.
    /// </summary>
    public void GameStart()
    {
        playerAnim.SetBool("swim", true);
        gamestart = true;
        StartButton.SetActive(false);
        backMove.GetComponent<BackgroundMove>().enabled = true;

    }

    /// <summary>
    /// Each tag is checked in its own if.
    /// </summary>
    private void OnTriggerEnter(Collider other)

  {

    if( other.tag == "Gems")

    {

      for (int i = 0; i < shine.Count; i++)



      {



        // If every pooled effect is busy, this gem shows no particles.
        if(!shine[i].activeInHierarchy)



        {

                //All Particle Bits

          shine[i].transform.position = this.transform.position;

          shine[i].SetActive(true);

          break;



        }

      }



      other.gameObject.SetActive(false);

      score.GemsTaken();



      // Restarting the 0.7 s timer keeps a quick chain of gems going. The pitch climbs 0.01 per
      // gem and goes back to 1 after a pause.
      StopCoroutine ("RythmSound");

      StartCoroutine ("RythmSound");

      if (startSound)



      {

        currPitch = 1f;

        startSound = false;

      }



      else

      {



        currPitch = currPitch + 0.01f;



      }



      audioGems.pitch = currPitch;

      audioGems.PlayOneShot(gemsCollect);



    }

    



    if (other.tag == "Treasure")

    {

      other.gameObject.SetActive(false);

      score.TreasureTaken();

      audioOther.PlayOneShot(treasurecollect);



        for (int i = 0; i < Tshine.Count; i++)



      {



        if(!Tshine[i].activeInHierarchy)



        {

                Tshine[i].transform.position = this.transform.position;

                Tshine[i].transform.parent = this.gameObject.transform;

          Tshine[i].SetActive(true);



          break;



        }

      }



    }



  if( other.tag == "FinishLine")



  {

      // Stops swim control and background scrolling, and hides the play button, before setting up
      // the finish.
      donthing = true;
      gamestart = false;
      backMove.GetComponent<BackgroundMove>().enabled = false;
      playButton.SetActive(false);



        score.storylist = 4;



      audioCam.volume = 0.1f;

      audioOther.PlayOneShot(finishaudio);

      // This coroutine needs the object to stay active for one real second before score.ImDone is
      // called.
      StartCoroutine(Finish());

    

  }

  

  // Shows a ragdoll, stops the music and deactivates the player, which ends its coroutines.
  if( other.tag == "Danger")



  {
    playButton.SetActive(false);
      audioOther.PlayOneShot(hit);

      Instantiate(ragdoll,transform.position, Quaternion.Euler(new Vector3(90f,90f,0f)));

      audioCam.Stop();

      this.gameObject.SetActive(false);

      // The lookup happens now, so the GameOver object has to be active at this point. This line
      // still runs after the SetActive(false) above.
      GameObject.FindGameObjectWithTag("GameOver").GetComponent<Animator>().Play("gameover");
      backMove.GetComponent<BackgroundMove>().enabled = false;

  }

}



  /// <summary>
  /// Sets startSound after 0.7 real seconds without another gem.
  /// </summary>
  IEnumerator RythmSound()



  {

    float waitTime = Time.realtimeSinceStartup + 0.7f;



    while (Time.realtimeSinceStartup < waitTime)



    {



      yield return 0;



    }



    startSound = true;



}



/// <summary>
/// Waits one real second before telling the score the run is done.
/// </summary>
IEnumerator Finish()

{

    

    float waitTime = Time.realtimeSinceStartup + 1f;



    while (Time.realtimeSinceStartup < waitTime)



    {



      yield return 0;



    }



    score.ImDone();

}



/// <summary>
/// Sets the flag Update reads to make vertical speed rise; NotSwim makes it fall.
/// </summary>
public void Swim()

{

    swimStatus = true;

}

public void NotSwim()

{

    swimStatus = false;

}

}
