/*
 * Shows a help panel and freezes time when the player enters; Igetit unfreezes, hiding panel and
 * trigger.
 */
using UnityEngine;

public class HelpSCript : MonoBehaviour {
	
public GameObject helppanel;


	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Player")
		{
	       helppanel.SetActive(true);
           Time.timeScale=0;   
		}
	}

	public void Igetit()
	{
	Time.timeScale=1;
     helppanel.SetActive(false);
     gameObject.SetActive(false);
	}
}
