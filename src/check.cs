/*
 * A component whose Start and Update methods do nothing.
 */
using UnityEngine;

public class check : MonoBehaviour {
	void Start () {
       
		
	}
	
	void Update () {
		
	}
}
