using UnityEngine;



public class birdfly : MonoBehaviour

{

    public bool fakefly;

    /// <summary>
    /// Static, so all birdfly instances take off together once any one of them gets fakefly.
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

            // fakefly is a one-shot trigger that latches the shared flag.
            fly = true;

            fakefly = false;

        }



        if(fly)

        {

            transform.Translate(new Vector3(-22f * Time.deltaTime,10f * Time.deltaTime,0));

        }

    }

}
