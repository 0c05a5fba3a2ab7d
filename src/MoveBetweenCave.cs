using UnityEngine;

public class MoveBetweenCave : MonoBehaviour {

	public float p1,p2,speed;
	bool chDir;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Bounds are tested on world x but movement is along local z. Local +z must therefore
		// point toward world -x, with p1 below p2, or the direction never flips.
		if(chDir)
		{
			if(transform.position.x > p1)
			{
				transform.Translate(new Vector3(0,0,speed*Time.deltaTime));
			}
			else
			{
				chDir = false;
			}
		}
		else
		{
			if(transform.position.x < p2)
			{
				transform.Translate(new Vector3(0,0,-speed*Time.deltaTime));			
			}
			else
			{
				chDir = true;
			}
		}
	
	}
}
