/*
 * Sets the controller's donthing flag on start; the first nextStory call swaps in the second
 * sprite, and every later call starts camera audio, hides this object and resumes the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstTimeStory : MonoBehaviour {

	public PlayerController_tut controller;
	public GameObject Cam;
	int i=0;
	public Image storyImage;
	public Sprite story2;
	public Tutorial tut;

	// Use this for initialization
	void Start () {
		controller.donthing = true;
	}
	
	public void nextStory () {
		i++;
		switch(i){
		case 1:
			storyImage.overrideSprite = story2;
			break;
		default:
			Cam.GetComponent<AudioSource> ().Play ();
			gameObject.SetActive(false);
			tut.ResumeGame();
			break;
	}
	}
}
