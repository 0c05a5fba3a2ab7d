/*
 * Drives the camera. Normally it sits at x 0 and height 4, easing its z to 2.5 behind the player,
 * or behind the chaser once the player is deactivated. When storyMode is set, it instead eases
 * toward storyModer's position and copies its rotation each frame.
 */
using UnityEngine;

public class CameraController_por : MonoBehaviour {
	public GameObject Player;
	public Transform Akuma;
	private float yVelocity = 0.0F;
	private float yVelocity1 = 0.0F;
	public bool storyMode;
	public Transform storyModer;
	private float smoothTime = 0.3F;
	private float smoothTime1 = 0.7f;
	private Quaternion targetRot = Quaternion.Euler (3f, 280f, 0f);

	public void Update()
	{

		if(!storyMode){
		if (Player.activeInHierarchy) {
			transform.position = new Vector3 (0f, 4f, Mathf.SmoothDamp (transform.position.z, (Player.transform.position.z - 2.5f), ref yVelocity, smoothTime));
			targetRot = Quaternion.Euler (new Vector3 (30, 0, 0));
		} else {
			transform.position = new Vector3 (0f, 4f, Mathf.SmoothDamp (transform.position.z, (Akuma.position.z - 2.5f), ref yVelocity, smoothTime));
			targetRot = Quaternion.Euler (new Vector3 (30, 0, 0));
		}
		}
		else {
			// Only x and z are damped; y is copied directly.
			transform.position = new Vector3 (Mathf.SmoothDamp (transform.position.x, (storyModer.position.x), ref yVelocity1, smoothTime1), 
			          storyModer.position.y,
			          Mathf.SmoothDamp (transform.position.z, (storyModer.position.z), ref yVelocity, smoothTime));
			transform.rotation = storyModer.rotation;
		}
	}
}
