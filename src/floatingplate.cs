using UnityEngine;

public class floatingplate:MonoBehaviour{
public float time;


void Start()
	{
        // Shows the first child after time seconds; there must be at least one child, or GetChild
        // throws.
        Invoke("enableSelf",time); 
	}

// Update is called once per frame
void Update () {
	}

void enableSelf()
{
transform.GetChild(0).gameObject.SetActive(true);
}

}
