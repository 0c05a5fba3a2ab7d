using UnityEngine;

public class QualitymanagerNo : MonoBehaviour {




	// Use this for initialization
	void Start () {
		// Always applies level 0, ignoring the saved Quality preference.
		QualitySettings.SetQualityLevel(0,true);
	}
	
	// Update is called once per frame
	void Update () {

	}

}
