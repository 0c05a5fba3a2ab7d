/*
 * On player entry, advances the tutorial once and deactivates this trigger.
 */
using UnityEngine;

public class TutorialScript_first : MonoBehaviour {

	public Tutorial tut;
	
	void OnTriggerEnter(Collider other)
	{
if(other.tag =="Player")
      {
		tut.tutorial();
		gameObject.SetActive(false);
} 
	}



}
