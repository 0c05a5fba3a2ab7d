/*
 * Runs the touch-controlled player. The first completed touch starts the run, and later swipes
 * change lane, jump or slide. A CharacterController carries forward motion and gravity, while
 * lateral position is damped toward sideDist. Trigger contacts collect gems and treasure using
 * pooled effect objects, end the level, defeat enemies while sliding, or kill the player and hand
 * control to the chaser and game-over animation. StopMove and StopPLayer halt the run by setting
 * hor to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerController_tut : MonoBehaviour {
	private CharacterController controller;
	public float speed = 6f;            // The speed that the player will move at.
	public float jumpSpeed = 8.0F;
	public float gravity = 20.0F;
	private Vector3 moveDirection = Vector3.zero;
	
	Quaternion targetRot;

	int jump;
	public float hor;
	float smoothTime = 0.2f;
	public float sideDist;

	bool jumpstatus;
	bool swipestatus;

	Vector3 startPos;
	Vector3 endPos;

	public float minSwipeDistX;
	public float minSwipeDistY;
	
	Vector2 startPoss;

	public Animator playerAnim;
	
	bool jumpstatusagree,slidestatusagree;
	
	public int poolAmount = 10;
	
	float yVelocity;
	
	bool usecurve;
	
	public GameObject shadow;
	
	public ParticleSystem mud;
	
	public ParticleSystem slidemud;

	public AudioSource audioOther,audioGems,audioCam;

	public AudioClip gemsCollect,slide,jumpHmm,hit,treasurecollect;

	bool startSound;

	float currPitch;

	public GameObject Gemshine ;
	public ScoreChecker score;

	public GameObject tresureParticle;

	public GameObject FightParticle;

	List<GameObject> shine,Tshine,Mshine;
	public int poolAmountT = 1;
	public int poolAmountM = 4;
	bool fight;
	public GameObject ragdoll;
	public AudioClip monkeyDie;
	public GameObject finishpart;
	public Animator CageAnim;

	public bool donthing;
	public AudioClip finishaudio;

	public AkumaScript Akuma;
	public Animator StoneAnim;

	public CameraSplineController camController;

	void Start () {
		// Both lookups need tagged objects present at start; the results go into the fields at the
		// end of the class.
		camshake = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamShake>();
		gameoverAnim = GameObject.FindGameObjectWithTag ("GameOver").GetComponent<Animator> ();

		controller = GetComponent<CharacterController>();

		currPitch = 1;

		slidemud.enableEmission = false;

		shine = new List<GameObject>();


		// Effect pools are created once here and reused by OnTriggerEnter, which activates the
		// first inactive entry; a pool size of 0 means that effect never shows.
		for(int i = 0 ;i < poolAmount;i++){

			GameObject temp = Instantiate(Gemshine);
			temp.SetActive(false);
			shine.Add(temp);
		}

		Tshine = new List<GameObject>();


		for(int i = 0 ;i < poolAmountT;i++){
			
			GameObject temp = Instantiate(tresureParticle);
			temp.SetActive(false);
			Tshine.Add(temp);
		}

		Mshine = new List<GameObject>();
		
		for(int i = 0 ;i < poolAmountM;i++){
			
			GameObject temp = Instantiate(FightParticle);
			temp.SetActive(false);
			Mshine.Add(temp);
		}

	}
	
	void Update () {
		if (!donthing) {
			if (Input.touchCount > 0) {
			
				Touch touch = Input.touches [0];
			
				switch (touch.phase) {
				case TouchPhase.Began:
				
					startPoss = touch.position;

					break;
				
				case TouchPhase.Stationary :
			
					break;
				
				case TouchPhase.Ended:
					// The first completed touch starts the run and then still falls through to
					// swipe evaluation.
					if (!firsttap) {
			
						firsttap = true;
						hor = 1;
						playerAnim.SetBool ("swiperight", true);
						Akuma.RunAkuma ();
					}
					// Only one axis of the touch's travel is measured: a drag from (100,200) to
					// (300,260) gives 200 horizontal and 60 vertical, so it counts as horizontal.
					float swipeDistHorizontal = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (startPoss.x, 0, 0)).magnitude;
					float swipeDistVertical = (new Vector3 (0, touch.position.y, 0) - new Vector3 (0, startPoss.y, 0)).magnitude;

					if (swipeDistHorizontal > swipeDistVertical) {
						if(swipeDistHorizontal > minSwipeDistX){

							float swipeValue = Mathf.Sign (touch.position.x - startPoss.x);

							// Swipes do nothing unless hor is 1, for example after a StopMove
							// trigger set it to 0.
							if (hor == 1) {
								if (swipeValue > 0) {

									// Lanes are -2.5, 0 and 2.5, and each swipe moves one lane;
									// swiping outward from an outer lane does nothing.
									if (sideDist == 0) {
										sideDist = 2.5f;
									} else if (sideDist == -2.5f) {
										sideDist = 0;
									} else {

									}
								} else if (swipeValue < 0) {
									if (sideDist == 0) {
										sideDist = -2.5f;
									} else if (sideDist == 2.5f) {
										sideDist = 0;
									} else {
									}

								}
							}

					

						}
					} else if (swipeDistHorizontal < swipeDistVertical) {

						if (swipeDistVertical > minSwipeDistY) {
							float swipeValue = Mathf.Sign (touch.position.y - startPoss.y);
								
								if (hor == 1) {
								if (swipeValue > 0) {
									// jumpstatusagree is only set while grounded, so an upward
									// swipe in mid-air does nothing; Update consumes jumpstatus.
									if(jumpstatusagree)
									{
										jumpstatus = true;
									
										audioOther.PlayOneShot(jumpHmm);
									}
									} else if (swipeValue < 0) {
									// A slide sets fight, so a FightDanger contact defeats the
									// enemy instead of the player; restarting countslide makes a
									// repeat slide last a full second from the new swipe.
									if(slidestatusagree)
									{
										audioGems.PlayOneShot(slide);
										usecurve = true;
									
										slidestatusagree = false;
										playerAnim.SetBool ("slide", true);
										StopCoroutine ("countslide");
										StartCoroutine ("countslide");
										slidemud.enableEmission = true;
										fight = true;
									}
								}
							}
						}

					} else {
						// Reached when both distances are equal, as with a tap that did not move.
						hor = 1;
						playerAnim.SetBool ("swiperight", true);
						Akuma.RunAkuma ();
					}
			
			
					break;
				}
			
			}
	
		}
		Ray ray = new Ray (transform.position, -Vector3.up);
		// While grounded, the shadow rides under the player; in the air it detaches and is placed
		// 0.05 above the ground hit by a downward ray of up to 1000 units.
		if (jumpstatusagree) {

			shadow.transform.parent = transform;
			shadow.transform.localPosition = new Vector3 (0,0.1f,0);

		} else {
			shadow.transform.parent = null;
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 1000)) {
				shadow.transform.position = new Vector3 (hit.point.x, hit.point.y + 0.05f, hit.point.z);
			}
		}

		if (hor != 0 && controller.isGrounded) {
			mud.enableEmission = true;
		} else {
			mud.enableEmission = false;
		}

			// Horizontal velocity is rebuilt only on the ground, so a jump keeps its forward speed
			// in the air.
			if (controller.isGrounded) {
			jumpstatusagree = true;
			slidestatusagree = true;
			playerAnim.SetBool ("jumpstatus", false);
				moveDirection = new Vector3 (0, 0, hor);
				moveDirection = transform.TransformDirection (moveDirection);
				moveDirection *= speed;
				
				jump = 0;
			}
			
			if (jumpstatus) {
			jumpstatus = false;
				slidestatusagree = false;
			playerAnim.SetBool ("jumpstatus", true);
			jumpstatusagree = false;
				moveDirection.y = jumpSpeed;
			}
		
		// Lane changes set x directly by damping toward sideDist, outside the
		// CharacterController's Move.
		transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x,sideDist,ref yVelocity,smoothTime),transform.position.y,transform.position.z);
	
			// With jumpSpeed 8 and gravity 20, vertical speed turns downward 0.4 seconds after a
			// jump.
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move(moveDirection * Time.deltaTime);

		// During a slide the collider follows the animator's colcenter and colheight values;
		// otherwise it uses the standing size.
		if (usecurve) {
			controller.center = new Vector3(0,playerAnim.GetFloat("colcenter"),0);

			controller.height = playerAnim.GetFloat("colheight");
		} else {
			controller.center = new Vector3(0,2f,0);

			controller.height = 3.7f;
		}

	}
	IEnumerator countslide(){
		// Real time is used, so the one-second slide ignores Time.timeScale.
		var waitTime = Time.realtimeSinceStartup + 1f;
		while(Time.realtimeSinceStartup < waitTime)
			yield return 0;
		
		slidemud.enableEmission = false;
		playerAnim.SetBool ("slide", false);
		usecurve = false;
		fight = false;
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Donothing")
		{
			donthing = true;
			camController.FollowSpline();
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController_por>().storyMode = true;
		}

		if(other.tag == "Gems"){
			for (int i = 0; i < shine.Count; i++) {
				if (!shine[i].activeInHierarchy) {
					shine [i].transform.position = transform.position;
					shine[i].SetActive(true);
					break;
				}
				
			}
			other.gameObject.SetActive(false);
			score.GemsTaken();
			StopCoroutine("RythmSound");
			StartCoroutine("RythmSound");
			// RythmSound sets startSound after one second with no new gem, so quick pickups rise
			// 0.01 each (1.01, 1.02, ...) and the first gem after a pause plays at pitch 1.
			if(startSound){
				currPitch = 1;
				startSound = false;
			}
			else{
			currPitch +=0.01f;
			}
			audioGems.pitch = currPitch;
			audioGems.PlayOneShot(gemsCollect);
		}

		if(other.tag == "Treasure"){
			other.gameObject.SetActive(false);
			score.TreasureTaken();
			audioOther.PlayOneShot(treasurecollect);
			for (int i = 0; i < Tshine.Count; i++) {
				if (!Tshine[i].activeInHierarchy) {
					Tshine [i].transform.position = transform.position;
					Tshine[i].transform.parent = gameObject.transform;
					Tshine[i].SetActive(true);
					break;
				}
				
			}
		}
		if(other.tag == "FinishLine"){
			finishpart.SetActive(true);
			audioCam.volume = 0.1f;
			audioOther.PlayOneShot(finishaudio);
			hor = 0;
			playerAnim.SetBool ("swiperight", false);
			playerAnim.SetBool ("jumpstatus", false);
			playerAnim.SetBool ("slide",false);
			playerAnim.SetBool ("idlestate", true);
			CageAnim.Play("cage");
			// Disabling this component stops Update, so no further input or movement happens;
			// Finish calls ImDone one second later.
			enabled = false;
			StartCoroutine(Finish());
		}
		
		if(other.tag == "Danger"){
			audioOther.PlayOneShot(hit);
			// The ragdoll takes the player's rotation while running and is turned -180 degrees
			// about y otherwise.
			if(hor == 1){
				Instantiate(ragdoll,transform.position,transform.rotation);
			}
			else{
				Instantiate(ragdoll,transform.position,Quaternion.Euler(new Vector3(0f,-180f,0f)));
			}
			
			gameoverAnim.gameObject.SetActive(true);
			audioCam.Stop();
			Akuma.FinishMove();
			gameObject.SetActive(false);
			gameoverAnim.Play("gameover");
		}

		if (other.tag == "FightGo") {
			other.gameObject.GetComponentInParent<Animator>().SetBool("Attack",true);
		}

		if (other.tag == "FightDanger") {
			if (fight) {
				// Defeating the enemy adds 5 to the stored Food total and disables its BoxCollider
				// so it cannot trigger again.
				PlayerPrefs.SetInt("Food",PlayerPrefs.GetInt("Food") + 5);
				audioOther.PlayOneShot(monkeyDie);
				for (int i = 0; i < Mshine.Count; i++) {
					if (!Mshine[i].activeInHierarchy) {
						Mshine [i].transform.position = transform.position;
						Mshine[i].transform.parent = transform;
						Mshine[i].SetActive(true);
						break;
					}
					
				}
				other.gameObject.GetComponentInParent<AudioSource>().enabled = false;
				other.gameObject.GetComponent<Monkeyscript>().look = false;

				other.gameObject.GetComponentInParent<Animator>().SetBool("die",true);
				other.gameObject.GetComponent<BoxCollider>().enabled = false;
				

			} else {
				audioOther.PlayOneShot(hit);
				if (hor == 1) {
					Instantiate (ragdoll, transform.position, transform.rotation);
				} else {
					Instantiate (ragdoll, transform.position, Quaternion.Euler (new Vector3 (0f, -180f, 0f)));
				}
				audioCam.Stop();
				Akuma.FinishMove();
				gameObject.SetActive(false);
				
				gameoverAnim.Play ("gameover");
				camshake.enabled=true;
				camshake.shake = 0.5f;
			}
		}

		if (other.tag == "StoneFall") {
			StoneAnim.Play ("brokenrock");
			Akuma.StopAkuma();
		}
	}
	
	IEnumerator RythmSound(){
		var waitTime = Time.realtimeSinceStartup + 1f;
		while(Time.realtimeSinceStartup < waitTime)
			yield return 0;
		startSound = true;
	}

	IEnumerator Finish(){
		var waitTime = Time.realtimeSinceStartup + 1f;
		while(Time.realtimeSinceStartup < waitTime)
			yield return 0;
		score.ImDone();
	}

	CamShake camshake;
	Animator gameoverAnim;
	bool firsttap;
	}
