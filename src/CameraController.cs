/*
 * Each frame, keeps the camera at x 10 while its height and depth ease toward 2 units above and 2
 * units ahead of or behind Player, by the sign of hor, and its yaw turns toward 280 or 260
 * degrees. Field of view eases toward 45 or 60 by camView even with no player. ChangeTranform
 * rebinds Player by tag.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public Transform Player;
	float smoothTime=0.3f;
	float smoothTime1=0.7f;
	float yVelocity; float yVelocity1;
	public bool camView;
	
    Quaternion targetRot = Quaternion.Euler(3, 280, 0);

	public void Update()
	{
	

	if (Player)
		{
		if(Player.GetComponent<PlayerController_tut>().hor>=0)
		{
			
			transform.position = new Vector3(10,Mathf.SmoothDamp(transform.position.y, Player.position.y+2, ref yVelocity1, smoothTime1),Mathf.SmoothDamp(transform.position.z, Player.position.z +2, ref yVelocity, smoothTime));
            targetRot = Quaternion.Euler(3, 280, 0);

		}
		else if(Player.GetComponent<PlayerController_tut>().hor<0)
		   {
			transform.position = new Vector3(10,Mathf.SmoothDamp(transform.position.y, Player.position.y+2, ref yVelocity1, smoothTime1),Mathf.SmoothDamp(transform.position.z, Player.position.z -2, ref yVelocity, smoothTime));
            targetRot = Quaternion.Euler(3, 260, 0);
		   }
		 
		
		
	
		
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, 5 * Time.deltaTime);
		}

		if(camView)
		{
		 // A fixed 0.05 makes SmoothStep cover about 0.7% of the remaining gap each frame.
		 GetComponent<Camera>().fieldOfView=Mathf.SmoothStep(GetComponent<Camera>().fieldOfView, 45,.05f);
		}
		else
		{
		 GetComponent<Camera>().fieldOfView=Mathf.SmoothStep(GetComponent<Camera>().fieldOfView, 60, .05f);
    }
	}
	
	public void ChangeTranform()
	{
    Player=GameObject.FindGameObjectWithTag("Player").transform;
	}

}
