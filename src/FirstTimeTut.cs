/*
 * One real second after start, shows a tutorial panel, turns camera shake off and freezes game
 * time. Igetit resumes time, hides the panel and brings back a small shake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FirstTimeTut : MonoBehaviour
{
    public GameObject tuto;
    public CameraShake camS;

    private void Start() 
    {
        StartCoroutine(TUT());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Igetit()
    {
        Time.timeScale = 1f;
        tuto.SetActive(false);
        // A fixed small shake is set, not the value the shake had before.
        camS.shakeAmount = 0.01f;
    }

    IEnumerator TUT()
    {
        
        // Real time is used because timeScale does not change it, so the wait still works if time
        // has been scaled.
        float waitTime = Time.realtimeSinceStartup + 1f;
        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;
        }
        camS.shakeAmount = 0f;
        tuto.SetActive(true);
        Time.timeScale = 0f;
    }
}
