/*
 * Sets up one level button from saved progress: the button is enabled only once the saved Level
 * reaches assign, and its image shows a star sprite picked by the count saved under the key named
 * in starstatus. Counts 0, 1 and 2 map to star0 to star2; every other count shows star3.
 */
using UnityEngine;
using UnityEngine.UI;

public class leveluichecker : MonoBehaviour
{
    public int assign;
    public Sprite star0,star1, star2, star3;
    public string starstatus;
    int starcount;
    private void Start()
    {

        // A missing Level key reads as 0, so on a fresh save only buttons with assign 0 or below
        // unlock.
        if(PlayerPrefs.GetInt("Level")>=assign)
        {
            gameObject.GetComponent<Button>().interactable = true;
            starcount = PlayerPrefs.GetInt(starstatus);
            switch (starcount)
            {
                case 0:
                    gameObject.GetComponent<Button>().image.overrideSprite = star0;
                    break;
                case 1:
                    gameObject.GetComponent<Button>().image.overrideSprite = star1;
                    break;
                case 2:
                    gameObject.GetComponent<Button>().image.overrideSprite = star2;
                    break;
                case 4:
                    gameObject.GetComponent<Button>().image.overrideSprite = star3;
                    break;
                default:
                    gameObject.GetComponent<Button>().image.overrideSprite = star3;
                    break;
            }
           
        }
        else
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
    }

    private void Update()
    {
        
    }
}
