/*
 * Raises the frame-rate target, shows every ob object and hides the loading panel on Start;
 * Destroyer reverses this, showing the panel and hiding the objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour {

	public GameObject[] ob;



	public   Text loadtext;
	public GameObject loading_panel;


	void Awake()
	{
		Application.targetFrameRate=300;

	}

  void Start () {

		for(int i=0;i<=(ob.Length)-1;i++)
		{

			loadtext.text="80%";
			ob[i].SetActive(true);

		}
		loading_panel.SetActive(false);
	}


	public void Destroyer()
	{
		loading_panel.SetActive(true);
		for(int i=0;i<=(ob.Length)-1;i++)
		{

			loadtext.text="80%";
			ob[i].SetActive(false);

		}

	}



}
