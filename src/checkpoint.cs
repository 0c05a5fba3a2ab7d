/*
 * Swaps the renderer's material to mat when the player enters.
 */
using UnityEngine;

public class checkpoint:MonoBehaviour{
public Material mat;
public Renderer render;


	void OnTriggerEnter(Collider other)
	{
		if(other.tag.Equals("Player"))
		{
		render.material=mat;    
		}
	}	
	

}
