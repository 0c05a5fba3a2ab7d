/*
 * Drives a bear that moves forward once started and, when it touches barrels or bamboo, swaps them
 * for pooled effect objects and plays a sound. Start fills three lists with inactive copies of the
 * bamboo, barrel and Fight prefabs. StartMove sets the run flag and switches the animator from
 * idle to run, after which Update moves the bear each frame. OnTriggerEnter reacts to the other
 * collider's tag, and a "BearStop" tag halts the bear and returns it to idle.
 */
using System.Collections.Generic;
using UnityEngine;

public class BearScript : MonoBehaviour
{
    public bool run;
	public float speed;
    public int poolAmountT = 2;
    List<GameObject> Bamshine;
    public GameObject bamboo;
    List<GameObject> Barshine;
    public GameObject barrel;
    List<GameObject> Bafshine;
    public GameObject Fight;
    public Animator BearAnim;
    public AudioClip dest;
 

    void Start()
    {
        Bamshine = new List<GameObject>();
        for (int i = 0; i < poolAmountT; i++)
        {
            GameObject obj = Instantiate(bamboo);
            obj.SetActive(false);
            Bamshine.Add(obj);
        }
        Barshine = new List<GameObject>();
        // poolAmountM and poolAmountF are set by field initializers, so their values exist before
        // Start runs even though they are declared below it.
        for (int i = 0; i < poolAmountM; i++)
        {
            GameObject obj = Instantiate(barrel);
            obj.SetActive(false);
            Barshine.Add(obj);
        }
        Bafshine = new List<GameObject>();
        for (int i = 0; i < poolAmountF; i++)
        {
            GameObject obj1 = Instantiate(Fight);
            obj1.SetActive(false);
            Bafshine.Add(obj1);
        }
    }
    public int poolAmountM = 2;
    public int poolAmountF = 3;
    public void StartMove()
	{
        run = true;
        BearAnim.SetBool("idle", false);
        BearAnim.SetBool("run", true);
        this.gameObject.tag = "Untagged";
    }

	// Update is called once per frame
	void Update()
	{
        if (run == true)
        {
            // Movement is along the bear's local z axis and scales with frame time; for example,
            // speed 5 over a 0.02 second frame moves 0.1 units.
            transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));
        }
        else
            transform.Translate(new Vector3(0, 0, 0));
    }
	private void OnTriggerEnter(Collider other)
	{

        if(other.tag == "Barrel")
        {
            // Uses the first inactive pooled object. If every one is active, no effect appears,
            // but the barrel is still hidden and the sound still plays.
            for (int i = 0; i < Barshine.Count; i++)
            {
                if (Barshine[i].activeInHierarchy == false)
                {
                    Barshine[i].transform.position = other.transform.position;
                    Barshine[i].SetActive(true);
                    break;
                }
            }
            // A barrel hit also takes a second effect from the Fight pool.
            for (int i = 0; i < Bafshine.Count; i++)
            {
                if (Bafshine[i].activeInHierarchy == false)
                {
                    Bafshine[i].transform.position = other.transform.position;
                    Bafshine[i].SetActive(true);
                    break;
                }
            }
            GetComponent<AudioSource>().PlayOneShot(dest);
            other.gameObject.SetActive(false);
        }
        if (other.tag == "Bamboo")
        {
            for (int i = 0; i < Bamshine.Count; i++)
            {
                if (Bamshine[i].activeInHierarchy == false)
                {
                    Bamshine[i].transform.position = other.transform.position;
                    Bamshine[i].SetActive(true);
                    break;
                }
            }
            other.gameObject.SetActive(false);
            GetComponent<AudioSource>().PlayOneShot(dest);
        }
        // The tag checks are separate ifs, so each one is tested independently.
        if (other.tag == "BearStop")
        {
            BearAnim.SetBool("run", false);
            BearAnim.SetBool("idle", true);
            run = false;
        }
    }
}
