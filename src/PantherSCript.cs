/*
 * Drives a panther that, once StartMove is called, runs forward along its local z axis at speed
 * units per second. Hitting a FightDanger collider kills that enemy and shows a pooled shine
 * effect at its spot; hitting PantherStop halts it and returns it to idle.
 */
using UnityEngine;
using System.Collections.Generic;

public class PantherSCript : MonoBehaviour {
	public bool run;
	public float speed;
	private List<GameObject> Mshine;
	public GameObject shine;
	public Animator PantherAnim;
	public AudioClip dest;
	public int poolAmountM=6;
	// Use this for initialization
	void Start () {
		
		// The pool is built in Start, so triggers must not arrive before it runs.
		Mshine=new List <GameObject>();
		for(int i=0;i<poolAmountM;i++)
		{
			GameObject obj=Instantiate(shine);
			obj.SetActive(false);
			Mshine.Add(obj);
		}
	}
	
	public void StartMove()
	{
     run=true;
     PantherAnim.SetBool("idle",false);
	 PantherAnim.SetBool("run",true);
	}
	// Update is called once per frame
	void Update () {
	
	if(run)
	{
	   transform.Translate(new Vector3(0,0,speed*Time.deltaTime));
	}
	else
	{
	 transform.Translate(new Vector3(0,0,0));
	}
	
	
	}


    void OnTriggerEnter(Collider other)
	{
	if(other.tag=="FightDanger")
    {
	for( int i=0;i<Mshine.Count;i++)
		{
			// Takes the first inactive shine; if all are in use, no effect appears but the kill
			// still goes ahead.
			if(Mshine[i].activeInHierarchy==false)
			{ Mshine[i].transform.position=other.transform.position;
				Mshine[i].SetActive(true);
			
				break;
			}
			
		}	

       other.gameObject.GetComponentInParent<AudioSource>().enabled=false;
       other.gameObject.GetComponent<Monkeyscript>().look=false;
       other.gameObject.GetComponentInParent<Animator>().SetBool("die",true);
       other.gameObject.GetComponent<BoxCollider>().enabled=false;
       GetComponent<AudioSource>().PlayOneShot(dest);
	   
	}
	
		if(other.tag=="PantherStop")
		{
	    GetComponent<BoxCollider>().enabled=false;

        PantherAnim.SetBool("run",false);
	    PantherAnim.SetBool("idle",true);
		run=false;
		}
	
    }    
	
	
}
