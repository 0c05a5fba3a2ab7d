using UnityEngine;

public class FishScript : MonoBehaviour {

	private Transform player;

	// Use this for initialization
	void Start () {
		// The player is looked up once by tag, so an object tagged Player must exist at start.
		player = GameObject.FindGameObjectWithTag ("Player").transform;	
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (player);
	}
}
