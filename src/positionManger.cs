/*
 * Recycles terrain pieces that enter this trigger: each one is moved to a respawn point, its
 * obstacle and treasure slots are cleared, a shared counter goes up, and new random obstacles,
 * groups and treasures are turned on. Treasures appear when the counter equals FirstT, SecondT or
 * ThirdT, and the finish object appears at GameEnd if the player is still active.
 */
using UnityEngine;



public class positionManger : MonoBehaviour

{

    /// <summary>
    /// Counter values at which a treasure is shown; they must match exactly.
    /// </summary>
    public int FirstT;

    public int SecondT;

    public int ThirdT;

    public int GameEnd;



    public Transform tt;

    public Transform tt1;



    /// <summary>
    /// ob, ob1 and obT each need at least three entries, since indices 0 to 2 are used.
    /// </summary>
    public GameObject[] ob;

    public GameObject[] ob1;

    public GameObject[] obT;



    public GameObject obG;

    public GameObject obG1;

    public GameObject obG2;



    public GameObject Player;

    /// <summary>
    /// Counts both tags together and starts at 0.
    /// </summary>
    private int counter;

    public GameObject finish;



  private void OnTriggerEnter(Collider other)

  {

    if(other.tag == "circularmaountain") 

    {

      // The piece moves to the respawn point, so the same few pieces loop forever.
      other.transform.position = tt.position;



      // obT is shared by both tags, so either kind of recycle hides every treasure.
      for (int j = 0;j < 3;j++)

      {

        ob[j].SetActive(false);

        obT[j].SetActive(false);

      }

      counter++;

      CM();

    }



    if(other.tag == "circularmaountain1") 

    {

      other.transform.position = tt1.position;



      for (int j = 0;j < 3;j++)

      {

        ob1[j].SetActive(false);

        obT[j].SetActive(false);

      }

      counter++;

      CM1();

    }

  }



  void CM()

  {

    // New content starts from the second recycle onward, leaving the first pieces empty.
    if(counter >1)

    {



      

        obG2.SetActive(true);

        // The group's children are turned on again, in case they were hidden when collected.
        for(int i = 0;i<obG2.transform.GetChildCount();i++)

        {

            obG2.transform.GetChild(i).gameObject.SetActive(true);

        }



        // Integer Random.Range leaves out the top value, so this picks 1 to 5. Example: 3 turns on
        // slots 1 and 2.
        switch(Random.Range(1,6))

      {

        case 1:

          ob[0].SetActive(true);

      break;

        case 2:

          ob[1].SetActive(true);

      break;

        case 3:

          ob[1].SetActive(true);

        ob[2].SetActive(true);

      break;

        case 4:

          ob[0].SetActive(true);

        ob[2].SetActive(true);

      break;

        case 5:

          ob[2].SetActive(true);

      break;

        default:

          ob[2].SetActive(true);

      break;

    }

    }



    // If two thresholds are equal, a second random slot may be turned on too.
    if(counter==FirstT)

    {

      obT[Random.Range(0,3)].SetActive(true);

    }



    if(counter==SecondT)

    {

      obT[Random.Range(0,3)].SetActive(true);

    }



    if(counter==ThirdT)

    {

      obT[Random.Range(0,3)].SetActive(true);

    }

  }



  void CM1()

  {

    if(counter >1)

    {



      // Picks 1 or 2, turning on one of the two groups and hiding the other.
      switch(Random.Range(1,3))

      {

        case 1:

          obG.SetActive(true);
          obG1.SetActive(false);

        for(int i = 0;i<obG.transform.GetChildCount();i++)

      {

        obG.transform.GetChild(i).gameObject.SetActive(true);

      }

      break;



        case 2:

          obG1.SetActive(true);
          obG.SetActive(false);

        for(int i = 0;i<obG1.transform.GetChildCount();i++)

      {

        obG1.transform.GetChild(i).gameObject.SetActive(true);

      }

      break;

      }



      switch(Random.Range(1,6))

      {

        case 1:

          ob1[0].SetActive(true);

      break;

        case 2:

          ob1[1].SetActive(true);

      break;

        case 3:

          ob1[1].SetActive(true);

        ob1[2].SetActive(true);

      break;

        case 4:

          ob1[0].SetActive(true);

        ob1[2].SetActive(true);

      break;

        case 5:

          ob1[2].SetActive(true);

      break;

        default:

          ob1[2].SetActive(true);

      break;

    }

    }



    // GameEnd is only checked here, so it must be a counter value reached through a
    // circularmaountain1 recycle.
    if(counter==GameEnd)

    {

      if(Player.activeInHierarchy)

      finish.SetActive(true);

    }

  }

}
