/*
 * One-shot trigger that halts the runner by zeroing hor and idling its animator on the player's
 * first entry.
 */
using UnityEngine;

public class StopPLayer : MonoBehaviour {
	public PlayerController_tut player;
	public Animator playerAnim;
	public bool Firsttime;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player" && Firsttime)
		{
			player.hor = 0f;
			playerAnim.SetBool("idlestate",true);
			playerAnim.SetBool("swiperight", false);
			Firsttime = false;
		}
	}
}
