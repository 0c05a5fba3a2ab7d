/*
 * Hides itself two seconds after each enable; disabling cancels any pending hide.
 */
using UnityEngine;

public class NoADSAvai : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	Invoke("Destroy",2);	
	
	}
	
	public void Destroy()
	{
		gameObject.SetActive(false);
	}
	void OnDisable()
	{
	CancelInvoke();	
	}
}
