/*
 * On load, caps the frame rate and selects quality level 0. Destroy hides every object in ob.
 */
using UnityEngine;

public class DestroyAll : MonoBehaviour
{
    public GameObject[] ob;
    private void Awake() 
    {
        Application.targetFrameRate = 300;
        QualitySettings.SetQualityLevel(0, true);
    }

    public void Destroy()
    {
        // Objects are only deactivated, so they can be turned back on later.
        for (int i = 0; i <= ob.Length - 1; i++)
                {
                    ob[i].SetActive(false);
                }
    }
}
