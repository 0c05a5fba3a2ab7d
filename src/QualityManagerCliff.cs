/*
 * Applies the saved Quality level on Awake; level 0, also used when none is saved, hides the
 * Dlight object and lifts ambient intensity to 1.3.
 */
using UnityEngine;

public class QualityManagerCliff : MonoBehaviour {

	void Awake () 
	{
		if(PlayerPrefs.GetInt("Quality")==0)
		{
			QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"), true);
			RenderSettings.ambientIntensity=1.3f;
			GameObject.FindGameObjectWithTag("Dlight").SetActive(false);
		}
		else
		{
			QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"), true);
		RenderSettings.ambientIntensity=1f;
		GameObject.FindGameObjectWithTag("Dlight").SetActive(true);
		}
	}
}
