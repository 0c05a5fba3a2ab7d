/*
 * When a Player-tagged collider enters the trigger, plays the hit sound, spawns a ragdoll at the
 * player, stops the camera audio, destroys the player, then starts the game-over animation and
 * camera shake.
 */
using UnityEngine;

public class DangerScript : MonoBehaviour {

	public GameObject ragdoll,Player;
	private AudioSource audioCam;
	public AudioClip hit;
	public AudioSource audioDie;

	// Use this for initialization
	void Start () {
		audioCam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ();
	
	}

	void OnTriggerEnter(Collider other){

		if (other.tag == "Player") {
			audioDie.PlayOneShot (hit);

			// When hor equals 1 the ragdoll copies the player's rotation; any other value turns it
			// -180 degrees about Y instead.
			if (Player.GetComponent<PlayerController_tut> ().hor == 1) {
				Instantiate (ragdoll, Player.transform.position, Player.transform.rotation);
			} else {
				Instantiate (ragdoll, Player.transform.position, Quaternion.Euler (new Vector3 (0, -180, 0)));
			}


			audioCam.Stop ();
			Destroy (Player.gameObject);

			GameObject.FindGameObjectWithTag ("GameOver").GetComponent<Animator> ().Play ("gameover");
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<CamShake> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<CamShake> ().shake = 0.5F;
		}
	}
}
