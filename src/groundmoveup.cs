/*
 * Moves this object along local y at a static speed shared by every instance; SpeedChanger copies
 * this instance's currentspeed into it.
 */
using UnityEngine;



public class groundmoveup : MonoBehaviour

{

    public static float speed;

    public float currentspeed = 12;



    void Start()

    {

        speed = currentspeed;

    }

    void Update()

    {

        transform.Translate(new Vector3(0f,speed*Time.deltaTime,0f));

    }



    public void SpeedChanger()

    {

        speed = currentspeed;

    }

}
