using UnityEngine;

public class StoryChecker : MonoBehaviour {


	public GameObject ss;
	// Use this for initialization
	void Start () {

		

		// IWS reads 0 until it is saved here, so the story screen appears only on the first run.
		if(PlayerPrefs.GetInt("IWS")==0)

		{
			PlayerPrefs.SetInt("IWS",1);
			ss.SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
