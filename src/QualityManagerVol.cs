/*
 * Applies the saved Quality level on Start; level 0, also used when none is saved, hides the
 * Dlight object, sets ambient intensity 1.5 and the ambient colour below, while other levels
 * restore the light and intensity 1.
 */
using UnityEngine;

public class QualityManagerVol : MonoBehaviour {
	
	Color32 color;

	void Start () 
	{
	if(PlayerPrefs.GetInt("Quality")==0)
		{
		QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"), true);
	    RenderSettings.ambientIntensity=1.5f;
		GameObject.FindGameObjectWithTag("Dlight").SetActive(false);
		color.r=255;
		color.g=229;
		color.b=229;
	    color.a=255;
	    RenderSettings.ambientLight=color;
	
		}
	  else
		{
		QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"), true);
		RenderSettings.ambientIntensity=1f;
		GameObject.FindGameObjectWithTag("Dlight").SetActive(true);
		}
	}
		
	
	// Update is called once per frame
	void Update () 
	{

	}
}
