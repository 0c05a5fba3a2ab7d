/*
 * Moves the player between three lanes using swipes on the first touch, easing its x toward the
 * chosen lane every frame. Trigger contacts drive the game: gems and treasure play pooled particle
 * effects and sounds and report to the score, the finish line slows the shared ground speed and
 * stops it one real second later, and danger swaps in a ragdoll and starts the game-over
 * animation. The particle pools are filled in Start, so Start must run before any trigger.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;



public class PlayerController_sky : MonoBehaviour

{

    /// <summary>
    /// Target lane on x, one of -1, 0 or 1; each swipe moves it one lane, and a swipe that would go
    /// past the edge is ignored.
    /// </summary>
    [Header("Discipline Details")]

    public float sideDist;



    private bool swipestatus;

    private Vector3 startPos;

    private Vector3 endPos;





    /// <summary>
    /// Minimum swipe lengths in screen pixels along each axis before a swipe counts.
    /// </summary>
    public float minSwipeDistX;

    public float minSwipeDistY;

    private Vector2 startPoss;



    public Animator playerAnim;



    //Inertia

    private float yVelocity;

    private float smoothTime = 0.1f;



    private bool donthing;

    public GameObject Gemshine;

    public ScoreChecker score;

    public GameObject tresureParticle;



    /// <summary>
    /// Gem particle pool made in Start; each gem reuses the first inactive object from it.
    /// </summary>
    private List<GameObject> shine;



    /// <summary>
    /// Treasure particle pool, poolAmountT objects long.
    /// </summary>
    private List<GameObject> Tshine;



    public int poolAmount = 10;

    public int poolAmountT = 1;



    /// <summary>
    /// Set by RythmSound once 0.7 real seconds pass without a gem, so the next gem starts the pitch
    /// again from 1.
    /// </summary>
    private bool startSound;

    private float currPitch = 1f;

    public AudioSource audioOther, audioGems, audioCam;

    public AudioClip gemsCollect,hit,treasurecollect,finishaudio;

    public GameObject ragdoll;



    /// <summary>
    /// Controls the ground speed; the value it writes is static and shared by every groundmoveup.
    /// </summary>
    public groundmoveup gg;

    public GameObject particleSpeed;

    public CameraShake camSS;

    public GameObject watereffect;

    private Animator gameoverAnim;



void Start() 
{
    // FindGameObjectWithTag only finds active objects, so the GameOver object has to be active
    // when Start runs.
    gameoverAnim = GameObject.FindGameObjectWithTag("GameOver").GetComponent<Animator>();


     shine = new List<GameObject>();



    // Pooled objects start inactive so that activeInHierarchy shows which ones are free.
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



/// <summary>
/// Only the first touch is read: Began stores the start point and Ended classifies the swipe. The
/// SmoothDamp at the end runs every frame, touch or not, easing x toward sideDist over roughly 0.1
/// s.
/// </summary>
void Update()

{

        if(Input.touchCount > 0)

        {

            Touch touch = Input.touches[0];



            switch(touch.phase)

            {

                case TouchPhase.Began:

                    startPoss = touch.position;

                    break;



                case TouchPhase.Moved:

                    break;



                case TouchPhase.Ended:



                    // These are the absolute horizontal and vertical distances between the start
                    // and end points.
                    float swipeDistHorizontal = (new Vector3(touch.position.x,0,0) - new Vector3(startPoss.x,0,0)).magnitude;

                    float swipeDistVertical = (new Vector3(0,touch.position.y,0) - new Vector3 (0,startPoss.y,0)).magnitude;

                    // The larger axis decides the swipe. Example: from (100,100) to (300,120)
                    // gives 200 against 20, so the swipe is horizontal; if minSwipeDistX is 50,
                    // the positive sign makes it a right swipe. If the two distances are equal,
                    // nothing happens.
                    if(swipeDistHorizontal > swipeDistVertical)

                    {

                        if(swipeDistHorizontal > minSwipeDistX)

                        {

                            float swipeValue = Mathf.Sign(touch.position.x - startPoss.x);

                              // Right goes from lane 0 to 1 or from -1 to 0; at lane 1 the swipe
                              // does nothing. Left mirrors this.
                              if(swipeValue > 0)

                            {

                                //Right

                            if(sideDist == 0)

                            {

                                playerAnim.Play("moveright");

                                sideDist = 1f;

                            }

                            else if(sideDist == -1)

                            {

                                playerAnim.Play("moveright");

                                sideDist = 0f;

                            }

                            else

                            {

                                //donothing

                            }

                            }

                            else if(swipeValue < 0)

                            {

                            //Left

                            if(sideDist == 0)

                            {

                                playerAnim.Play("moveleft");

                                sideDist = -1f;

                            }

                            else if(sideDist == 1)

                            {

                                playerAnim.Play("moveleft");

                                sideDist = 0f;

                            }

                            else

                            {

                                //donothing

                            }

                            }

                        }

                    }

                    else if(swipeDistHorizontal < swipeDistVertical)

                    {

                        // Vertical swipes are measured but no action is taken for them.
                        if(swipeDistVertical > minSwipeDistY)

                        {

                            float swipeValue = Mathf.Sign(touch.position.y - startPoss.y);

                              if(swipeValue > 0)

                            {

                            //Up

                            }

                            else if(swipeValue < 0)

                            {

                            //Down

                            }

                        }

                    }

                    else

                    {

                        //Disable Diagonal Swipping

                    }

                    break;

            }

        }

//inertia

    transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, sideDist, ref yVelocity, smoothTime),transform.position.y, transform.position.z);

}



/// <summary>
/// Each tag is checked in its own if, and the player's state changes on each match.
/// </summary>
private void OnTriggerEnter(Collider other)



        

  {

    if (other.tag == "Donothing")
    {
      donthing = true;
    }

    if( other.tag == "Gems")

    {

      // If every pooled effect is already playing, this gem shows no particles.
      for (int i = 0; i < shine.Count; i++)



      {



        if(!shine[i].activeInHierarchy)



        {

                //All Particle Bits

          shine[i].transform.position = this.transform.position;

          shine[i].SetActive(true);

          break;



        }

      }



      // The gem is hidden, not destroyed.
      other.gameObject.SetActive(false);

      score.GemsTaken();



      // Restarting the 0.7 s timer on every gem keeps a quick chain of gems from resetting the
      // pitch.
      StopCoroutine ("RythmSound");

      StartCoroutine ("RythmSound");

      // Pitch climbs 0.01 for each gem in a chain. Starting from 1, three quick gems play at 1.01,
      // 1.02 and 1.03; after a pause of 0.7 s, the next gem plays at 1 again.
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

    



    // The treasure is hidden, scored, and one pooled effect is started.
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

                // Parenting the effect to the player makes it move with the player; it stays
                // parented afterward.
                Tshine[i].transform.parent = this.gameObject.transform;

          Tshine[i].SetActive(true);



          break;



        }

      }



    }



  // Sets the score's story value, shows the water effect where the player is, quiets the camera
  // audio, slows the ground and stops the speed and shake effects.
  if( other.tag == "FinishLine")



  {

        score.storylist = 4;

        watereffect.transform.position = this.transform.position;

        watereffect.SetActive(true);

      audioCam.volume = 0.1f;

      audioOther.PlayOneShot(finishaudio);

      // The new currentspeed only takes effect once SpeedChanger copies it into the shared static
      // speed.
      gg.currentspeed = 2f;

      gg.SpeedChanger();

      particleSpeed.SetActive(false);

      camSS.shakeAmount = 0f;

      // Finish runs on this object, so the object must stay active for the next second or the
      // ground is not stopped.
      StartCoroutine(Finish());

    

  }

  

  // The game-over object is shown before the player is turned off. The rest of this branch still
  // runs after the SetActive(false) call.
  if( other.tag == "Danger")



  {

      gameoverAnim.gameObject.SetActive(true);

      audioOther.PlayOneShot(hit);

      Instantiate(ragdoll,transform.position, Quaternion.Euler(new Vector3(90f,0,0)));

      audioCam.Stop();

      // Deactivating this object stops its running coroutines, including RythmSound and Finish.
      this.gameObject.SetActive(false);

      
      gameoverAnim.Play("gameover");

  }

}



  /// <summary>
  /// Waits 0.7 real seconds and then flags that the gem chain has ended; OnTriggerEnter stops and
  /// restarts it on every gem.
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
/// After one real second, tells the score the run is over and sets the shared ground speed to 0.
/// </summary>
IEnumerator Finish()

{

    float waitTime = Time.realtimeSinceStartup + 1f;



    while (Time.realtimeSinceStartup < waitTime)



    {



      yield return 0;



    }



    score.ImDone();

    gg.currentspeed = 0f;

    gg.SpeedChanger();

}

}
