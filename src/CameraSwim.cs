/*
 * Makes this object follow the player along x only, trailing smoothly toward a point 6 units ahead
 * of it.
 */
using UnityEngine;



public class CameraSwim : MonoBehaviour

{

    public Transform Player;

    private float yVelocity;

    private float smoothTime = 0.3f;

    Quaternion targetRot = Quaternion.Euler(3,280,0);

    public void Update() 

    {

        // yVelocity carries SmoothDamp's velocity from frame to frame; y and z are left as they
        // are.
        transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, (Player.position.x + 6f), ref yVelocity, smoothTime),transform.position.y, transform.position.z);



    }

}
