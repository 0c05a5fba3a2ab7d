/*
 * Spins the object n degrees per frame about its z axis.
 */
using UnityEngine;



public class roundmove : MonoBehaviour

{



    public float n;



    void Update()

    {

        transform.RotateAround(transform.position,new Vector3(0f,0f,1f),n);

    }

}
