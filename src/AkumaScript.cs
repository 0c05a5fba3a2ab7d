/*
 * Moves a pursuing character behind the player. While following, its z trails the player's by 1.5,
 * its x eases toward one of three lanes and its height stays at 0.28. RunAkuma starts following
 * and StopAkuma stops it. FinishMove stops following and switches to closing in on the player's
 * exact x, 2 units back.
 */
using UnityEngine;

public class AkumaScript : MonoBehaviour {
	public Transform Player;	
	bool readyToFollow;
	private float smoothTime = 0.3f;
	private float smoothTime1 = 0.5f;
	/// <summary>
	/// SmoothDamp keeps its running speed in these fields between frames: yVelocity for z,
	/// yVelocity1 for x.
	/// </summary>
	private float yVelocity = 0.0F;
	private float yVelocity1 = 0.0F;
	float x;
	bool dofinishmove,attack;
	// Use this for initialization
	void Start () {
	
		}
	// Update is called once per frame
	void Update () {

		if (Player.gameObject.activeInHierarchy && readyToFollow ) {
			// A player x past ±1 picks a side lane, so x 1.8 targets 2.24 and x 0.6 targets the
			// centre.
			if(Player.position.x > 1){
				x = 2.24f;
			}else if(Player.position.x < -1){
				x = -2.24f;
			}
			else{
				x = 0f;
			}
			transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x,x,ref yVelocity1,smoothTime1),0.28f,Mathf.SmoothDamp(transform.position.z,(Player.position.z - 1.5f),ref yVelocity, smoothTime));
		}else if ( attack ){
			transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x,(Player.position.x),ref yVelocity1, smoothTime1),0.28f,Mathf.SmoothDamp(transform.position.z,(Player.position.z - 2f),ref yVelocity, smoothTime));
		}

		}
	public void RunAkuma()
	{
		GetComponent<Animator> ().SetBool ("idle", false);
		GetComponent<Animator> ().SetBool ("run", true);
		readyToFollow = true;
	}
	public void StopAkuma()
	{
		GetComponent<Animator>().SetBool("run",false);
		GetComponent<Animator>().SetBool("idle",true);
		GetComponent<Animator>().SetBool ("finishmove", true);
		readyToFollow = false;
	}
	public void FinishMove()
	{
		GetComponent<Animator> ().SetBool ("finishmove", true);
		GetComponent<Animator>().SetBool("run",false);
		readyToFollow = false;
		attack = true;
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "stoptiger") {
			StopAkuma();
		}
	}
}
