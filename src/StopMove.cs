/*
 * One-shot trigger: the player's first entry zeroes hor, idles its animator, and plays the lever
 * and plate animations.
 */
using UnityEngine;

public class StopMove : MonoBehaviour {
	public Animator leverAnim,plateAnim;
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
			leverAnim.Play("Leverup");
			plateAnim.Play("plateup");
			Firsttime = false;
		}
	}
}
