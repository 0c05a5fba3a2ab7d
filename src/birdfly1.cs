using UnityEngine;



public class birdfly1 : MonoBehaviour

{

    public bool fakefly;

    /// <summary>
    /// Static, shared by all birdfly1 instances and separate from the other bird classes.
    /// </summary>
    static public bool fly;

    // Start is called before the first frame update

    void Start()

    {

        fakefly = false;

        fly = false;

    }



    // Update is called once per frame

    void Update()

    {

        if(fakefly)

        {

            fly = true;

            fakefly = false;

        }



        if(fly)

        {

            // Climbs more steeply than birdfly.
            transform.Translate(new Vector3(-23f * Time.deltaTime,20f * Time.deltaTime,0));

        }

    }

}
