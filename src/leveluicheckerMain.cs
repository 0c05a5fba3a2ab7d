/*
 * Gives a level button the same unlock rule and star display, but writes the star sprite to a
 * separate mainImage, leaving the button's own graphic as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class leveluicheckerMain : MonoBehaviour
{
    public int assign;
    public Sprite star0, star1, star2, star3;
    public string starstatus;
    /// <summary>
    /// Must be assigned whenever the level is unlocked, since every star count writes a sprite to
    /// it.
    /// </summary>
    public Image mainImage;
    int starcount;
    private void Start()
    {

        if (PlayerPrefs.GetInt("Level") >= assign)
        {
            gameObject.GetComponent<Button>().interactable = true;
            starcount = PlayerPrefs.GetInt(starstatus);
            // A missing star key reads as 0 and shows star0; a count above 2, or a negative one,
            // shows star3.
            switch (starcount)
            {
                case 0:
                    mainImage.overrideSprite = star0;
                    break;
                case 1:
                    mainImage.overrideSprite = star1;
                    break;
                case 2:
                    mainImage.overrideSprite = star2;
                    break;
                case 4:
                    mainImage.overrideSprite = star3;
                    break;
                default:
                    mainImage.overrideSprite = star3;
                    break;
            }

        }
        else
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
    }

    
}
