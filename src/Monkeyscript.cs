using UnityEngine;

/// <summary>
/// Turns the monkey to face the player each frame while look is set; a beaten monkey stops looking.
/// </summary>
public class Monkeyscript : MonoBehaviour {

	public bool look = true;
	private Transform player;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	void Update () {
		if (look) {
			transform.LookAt (player);
		}
	}
}
