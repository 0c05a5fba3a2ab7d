using UnityEngine;



public class birdfly2 : MonoBehaviour

{

    public bool fakefly;

    /// <summary>
    /// Static, shared by all birdfly2 instances.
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

            // Moves fastest to the left of the three bird types.
            transform.Translate(new Vector3(-27f * Time.deltaTime,15f * Time.deltaTime,0));

        }

    }

}
