/*
 * Shows world progress on the level-select screen. On start it reads the saved Level from
 * PlayerPrefs and swaps the Jungle, Oasis, Cliff and Volcano images to a stage sprite. Each world
 * has eight stage sprites, and the saved level picks at most one sprite for each image.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainLevelProg : MonoBehaviour
{
    /// <summary>
    /// Each image keeps its scene sprite until the saved level passes that world's first threshold;
    /// overrideSprite covers it without changing Image.sprite.
    /// </summary>
    public Image ImageJungle,ImageOasis,ImageCliff,ImageVolcano;
    /// <summary>
    /// Stage sprites for the Jungle image, in order of progress; the O, C and V rows do the same
    /// for Oasis, Cliff and Volcano.
    /// </summary>
    public Sprite J1,J2, J3,J4, J5,J6, J7, J8;
    public Sprite O1,O2, O3,O4, O5,O6, O7, O8;
    public Sprite C1,C2, C3,C4, C5,C6, C7, C8;
    public Sprite V1,V2, V3,V4, V5,V6, V7, V8;
    // Start is called before the first frame update

    private void Start()
    {

       // Runs once per scene load, so progress gained elsewhere shows only after this screen loads
       // again.
       ChecterProg();
    }

    private void ChecterProg()
    {
        if(PlayerPrefs.GetInt("Level")>0)
        {
        }
        // Every check runs in turn with no else, so for each image the last threshold passed wins.
        // For a saved level of 12, Jungle ends on J8 after seven overwrites, Oasis stops at O3 (12
        // > 11 but not > 12), and Cliff and Volcano stay untouched. A missing Level key reads as
        // 0, so nothing changes.
        if(PlayerPrefs.GetInt("Level")>1)
        {
            ImageJungle.overrideSprite = J1;
        }
        if (PlayerPrefs.GetInt("Level") > 2)
        {
            ImageJungle.overrideSprite = J2;
        }
        if(PlayerPrefs.GetInt("Level")>3)
        {
            ImageJungle.overrideSprite = J3;
        }
        if (PlayerPrefs.GetInt("Level") > 4)
        {
            ImageJungle.overrideSprite = J4;
        }
        if(PlayerPrefs.GetInt("Level")>5)
        {
            ImageJungle.overrideSprite = J5;
        }
        if (PlayerPrefs.GetInt("Level") > 6)
        {
            ImageJungle.overrideSprite = J6;
        }
        if (PlayerPrefs.GetInt("Level") > 7)
        {
            ImageJungle.overrideSprite = J7;
        }
        if (PlayerPrefs.GetInt("Level") > 8)
        {
            ImageJungle.overrideSprite = J8;
        }
        // From level 10 the Jungle image stays on J8 and the Oasis image advances one sprite per
        // level.
        if (PlayerPrefs.GetInt("Level") > 9)
        {
            ImageOasis.overrideSprite = O1;
        }
        if (PlayerPrefs.GetInt("Level") > 10)
        {
            ImageOasis.overrideSprite = O2;
        }
        if (PlayerPrefs.GetInt("Level") > 11)
        {
            ImageOasis.overrideSprite = O3;
        }
        if (PlayerPrefs.GetInt("Level") > 12)
        {
            ImageOasis.overrideSprite = O4;
        }
        if (PlayerPrefs.GetInt("Level") > 13)
        {
            ImageOasis.overrideSprite = O5;
        }
        if (PlayerPrefs.GetInt("Level") > 14)
        {
            ImageOasis.overrideSprite = O6;
        }
        if (PlayerPrefs.GetInt("Level") > 15)
        {
            ImageOasis.overrideSprite = O7;
        }
        if (PlayerPrefs.GetInt("Level") > 16)
        {
            ImageOasis.overrideSprite = O8;
        }
        // Cliff advances over saved levels 18 to 25 and Volcano over 26 to 33; any level above 32
        // leaves all four images on their last sprites.
        if(PlayerPrefs.GetInt("Level")>17)
        {
            ImageCliff.overrideSprite = C1;
        }
        if (PlayerPrefs.GetInt("Level") > 18)
        {
            ImageCliff.overrideSprite = C2;
        }
        if (PlayerPrefs.GetInt("Level") > 19)
        {
            ImageCliff.overrideSprite = C3;
        }
        if (PlayerPrefs.GetInt("Level") > 20)
        {
            ImageCliff.overrideSprite = C4;
        }
        if (PlayerPrefs.GetInt("Level") > 21)
        {
            ImageCliff.overrideSprite = C5;
        }
        if (PlayerPrefs.GetInt("Level") > 22)
        {
            ImageCliff.overrideSprite = C6;
        }
        if (PlayerPrefs.GetInt("Level") > 23)
        {
            ImageCliff.overrideSprite = C7;
        }
        if (PlayerPrefs.GetInt("Level") > 24)
        {
            ImageCliff.overrideSprite = C8;
        }
        if (PlayerPrefs.GetInt("Level") > 25)
        {
            ImageVolcano.overrideSprite = V1;
        }
        if (PlayerPrefs.GetInt("Level") > 26)
        {
            ImageVolcano.overrideSprite = V2;
        }
        if (PlayerPrefs.GetInt("Level") > 27)
        {
            ImageVolcano.overrideSprite = V3;
        }
        if (PlayerPrefs.GetInt("Level") > 28)
        {
            ImageVolcano.overrideSprite = V4;
        }
        if (PlayerPrefs.GetInt("Level") > 29)
        {
            ImageVolcano.overrideSprite = V5;
        }
        if (PlayerPrefs.GetInt("Level") > 30)
        {
            ImageVolcano.overrideSprite = V6;
        }
        if (PlayerPrefs.GetInt("Level") > 31)
        {
            ImageVolcano.overrideSprite = V7;
        }
        if (PlayerPrefs.GetInt("Level") > 32)
        {
            ImageVolcano.overrideSprite = V8;
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
