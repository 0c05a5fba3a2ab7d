/*
 * Drives the world-select menu through a cloud transition: handlers play the incoming cloud
 * animations, start count and set status, and count waits 1.2 seconds, swaps panel groups by
 * status, then sends the clouds away. World buttons are unlocked in the path view by saved Level,
 * and entering a world also needs it bought with Food, tracked in order by PurchasedStage.
 * Quality, sound, a first-visit panel and a rate-us prompt are kept in PlayerPrefs and restored on
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuContiroller : MonoBehaviour
{
    
    public Animator cloudleftAnim;
    public Animator cloudrightAnim;
    public GameObject ob1, ob2, ob3, ob4, ob5, ob6, ob7, ob8,path2,path3,path4,path1;
    public Button Oasis, Cliff, Volcano;
    public Animator Stage_Purchase_Anim,Success_Anim,Low_Bal_Anim;
    public Button purchase;
    public Text priceText,FoodText;
    /// <summary>
    /// price is set by the world button that opened the purchase panel and is read later by
    /// I_want_To_Go; status picks the panel group count shows.
    /// </summary>
    int price,status;
    public MenuManger menumanager;
    public Sprite OnButton, OffButton;
    public Button Low, High,mute,unmute;
    public GameObject SettingOb;
    public Text SuccessText;
    public GameObject firstshow,Rateus;


    private void Awake()
    {
        // GFT marks that a default quality was already chosen, so this runs on first launch only
        // and never overrides a later choice.
        if (PlayerPrefs.GetInt("GFT") == 0)
        {
            // systemMemorySize is in megabytes, so this compares gigabytes: 4096 MB gives 4.0,
            // which fails > 4 but passes > 3 and picks High, while 3072 MB gives 3.0 and picks
            // Low. A size of 0 or less calls neither button, but GFT is still set.
            if (SystemInfo.systemMemorySize / 1024f > 4)
            {
                HighButton();

            }
            else if (SystemInfo.systemMemorySize / 1024f > 3)
            {
                HighButton();

            }
            else if (SystemInfo.systemMemorySize / 1024f > 2)
            {
                LowButton();

            }
            else if (SystemInfo.systemMemorySize / 1024f > 1)
            {
                LowButton();

            }
            else if (SystemInfo.systemMemorySize / 1024f > 0)
            {
                LowButton();

            }
            PlayerPrefs.SetInt("GFT", 1);

        }
       
    }

    void Start()
    {
        // The first-visit panel appears on at most two Starts, and only when the menu opens with
        // next_status 0.
        if(PlayerPrefs.GetInt("firstshow")<2)
        {
            if(PlayerPrefs.GetInt("next_status")==0)
            {
                firstshow.SetActive(true);
                PlayerPrefs.SetInt("firstshow",PlayerPrefs.GetInt("firstshow")+1);

            }

        }

        // next_status lets the scene open on a chosen panel; count applies it when its first wait
        // ends.
        status = PlayerPrefs.GetInt("next_status");
        StartCoroutine(count());

       PathChecker();

        UIChecker();

        PlayerPrefs.SetInt("IWS", 0);


        if(PlayerPrefs.GetInt("next_status")==0)
        {
            // The prompt needs next_status 0, a saved level above 2, and no earlier rating or
            // second deferral.
            if(PlayerPrefs.GetInt("Level")>2 && PlayerPrefs.GetInt("Rateus")==0)
            { 
                Rateus.SetActive(true);
             
            }
        }
    }

    public void rate()
    {
        if (Rateus)
        {
            Rateus.SetActive(false);

        }
        // Setting Rateus to 1 keeps the prompt from returning on later visits before the store
        // page opens.
        PlayerPrefs.SetInt("Rateus", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.thejungledash");
    }

    public void rateLater()
    {
        Rateus.SetActive(false);
        // Counts deferrals: the first only hides the prompt; the second (ratelater 2) also sets
        // Rateus so it stops appearing.
        PlayerPrefs.SetInt("ratelater", PlayerPrefs.GetInt("ratelater") + 1);
        if(PlayerPrefs.GetInt("ratelater")>1)
        {
            PlayerPrefs.SetInt("Rateus", 1);

        }
    }

    public void Letsgo()
    {
        firstshow.SetActive(false);
    }
    public void JungleButton()
    {
        cloudleftAnim.Play("leftcloudcome");
        cloudrightAnim.Play("rightcloudcome");
        StartCoroutine(count());
        // Setting status after StartCoroutine works because count reads status only after its 1.2
        // second wait.
        status = 1;
    }

    public void OasisButton()
    {
        // Worlds count as owned in order; PurchasedStage >= 1 means Oasis is owned.
        if(PlayerPrefs.GetInt("PurchasedStage")>=1)
        {
            cloudleftAnim.Play("leftcloudcome");
            cloudrightAnim.Play("rightcloudcome");
            StartCoroutine(count());
            status = 2;
        }
        else
        {
            Oasis.interactable = true;
            Stage_Purchase_Anim.Play("Level_Purchase_Come");
            // Shows the purchase panel with this world's cost; nothing is spent until I_want_To_Go
            // runs.
            price = 10000;
            priceText.text = string.Empty + price;
        }
        

    }

    public void CliffButton()
    {
        if (PlayerPrefs.GetInt("PurchasedStage") >= 2)
        {
            cloudleftAnim.Play("leftcloudcome");
            cloudrightAnim.Play("rightcloudcome");
            StartCoroutine(count());
            status = 3;
        }
        else
        {
            Oasis.interactable = true;
            Stage_Purchase_Anim.Play("Level_Purchase_Come");
            price = 20000;
            priceText.text = string.Empty + price;
        }

    }
    public void volcanoButton()
    {
        if (PlayerPrefs.GetInt("PurchasedStage") >= 3)
        {
            cloudleftAnim.Play("leftcloudcome");
            cloudrightAnim.Play("rightcloudcome");
            StartCoroutine(count());
            status = 4;
        }
        else
        {
            Oasis.interactable = true;
            Stage_Purchase_Anim.Play("Level_Purchase_Come");
            price = 30000;
            priceText.text = string.Empty + price;


        }

    }


    public void NoAD()
    {
        SuccessText.text = "Sorry! No Ads Are Available!";
        Success_Anim.Play("Success_Come_go");
    }
    public void NotWAntTogo()
    {
        Stage_Purchase_Anim.Play("Level_Purchase_Go");

    }
    public void I_want_To_Go()
    {
        // Charges the price left by the last world button. Each purchase raises PurchasedStage by
        // one, whichever world opened the panel, so ownership advances Oasis, Cliff, Volcano in
        // order.
        if(PlayerPrefs.GetInt("Food")>=price)
        {
            PlayerPrefs.SetInt("Food", PlayerPrefs.GetInt("Food") - price);
            PlayerPrefs.SetInt("PurchasedStage", PlayerPrefs.GetInt("PurchasedStage") + 1);
            PlayerPrefs.SetInt("PurchaseLevel", PlayerPrefs.GetInt("PurchaseLevel") + 1);
            Stage_Purchase_Anim.Play("Level_Purchase_Go");
            SuccessText.text = "Successfully Done!";
            Success_Anim.Play("Success_Come_go");
            purchase.interactable = false;
            PathChecker();
        }
        else
        {
            Stage_Purchase_Anim.Play("Level_Purchase_Go");
            // Not enough Food: the panel closes and the shared MenuManger shows its notice.
            menumanager.I_Need_More_Food();
        }

        FoodText.text = string.Empty + PlayerPrefs.GetInt("Food");

    }

    public void BackButton()
    {
        cloudleftAnim.Play("leftcloudcome");
        cloudrightAnim.Play("rightcloudcome");
        StartCoroutine(count());
        status = 5;
    }
    void PathChecker()
    {
        // Blocks run in rising order and later ones overwrite button states: at saved level 16
        // paths 1 to 3 show, Oasis and Cliff are clickable and Volcano is not. Below 8 the world
        // buttons keep their scene state, and paths are only switched on here.
        if(PlayerPrefs.GetInt("Level")>=1)
        {
            path1.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level") >= 8)
        {
            path2.SetActive(true);
            Oasis.interactable = true;
            Cliff.interactable = false;
            Volcano.interactable = false;
        }

        if (PlayerPrefs.GetInt("Level") >= 16)
        {
            path3.SetActive(true);
            Oasis.interactable = true;
            Cliff.interactable = true;
            Volcano.interactable = false;
        }

        if (PlayerPrefs.GetInt("Level") >= 24)
        {
            path4.SetActive(true);
            Oasis.interactable = true;
            Cliff.interactable = true;
            Volcano.interactable = true;
        }


    }
    /// <summary>
    /// Uses realtime, not scaled time, so the transition still finishes when Time.timeScale is 0;
    /// yield return 0 waits one frame per loop.
    /// </summary>
    private IEnumerator count()
    {

        float waitTime = Time.realtimeSinceStartup + 1.2f;
        float waitTime1 = Time.realtimeSinceStartup + 1.7f;
        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;
        }
        // Status 0 and 5 show the main group ob5 to ob8 and hide ob1 to ob4 and settings; 1 to 4
        // hide the main group and show the matching world object; any other value, such as 6 from
        // Setting, shows the main group plus settings.
        switch (status)
        {
            case 0:
                ob5.SetActive(true);
                ob6.SetActive(true);
                ob7.SetActive(true);
                ob8.SetActive(true);
                ob1.SetActive(false);
                ob2.SetActive(false);
                ob3.SetActive(false);
                ob4.SetActive(false);
                SettingOb.SetActive(false);
                break;
            case 1:
                ob5.SetActive(false);
                ob6.SetActive(false);
                ob7.SetActive(false);
                ob8.SetActive(false);
                ob1.SetActive(true);

                break;

            case 2:
                ob5.SetActive(false);
                ob6.SetActive(false);
                ob7.SetActive(false);
                ob8.SetActive(false);
                ob2.SetActive(true);
                break;
            case 3:
                ob5.SetActive(false);
                ob6.SetActive(false);
                ob7.SetActive(false);
                ob8.SetActive(false);
                ob3.SetActive(true);
                break;
            case 4:
                ob5.SetActive(false);
                ob6.SetActive(false);
                ob7.SetActive(false);
                ob8.SetActive(false);
                ob4.SetActive(true);
                break;
            case 5:
                ob5.SetActive(true);
                ob6.SetActive(true);
                ob7.SetActive(true);
                ob8.SetActive(true);
                ob1.SetActive(false);
                ob2.SetActive(false);
                ob3.SetActive(false);
                ob4.SetActive(false);
                SettingOb.SetActive(false);
                break;
            default:
                ob5.SetActive(true);
                ob6.SetActive(true);
                ob7.SetActive(true);
                ob8.SetActive(true);
                ob1.SetActive(false);
                ob2.SetActive(false);
                ob3.SetActive(false);
                ob4.SetActive(false);
                SettingOb.SetActive(true);
                break;
        }
        // Keeps the screen covered until 1.7 seconds after the start, half a second after the
        // swap, before the clouds leave.
        while (Time.realtimeSinceStartup < waitTime1)
        {
            yield return 0;
        }
        cloudleftAnim.Play("leftcloudgo");
        cloudrightAnim.Play("rightcloudgo");



    }

    public void Setting()
    {
        cloudleftAnim.Play("leftcloudcome");
        cloudrightAnim.Play("rightcloudcome");
        StartCoroutine(count());
        status = 6;

    }

    public void LowButton()
    {
        // Quality 0 means Low and 5 means High; UIChecker treats any nonzero value as High.
        PlayerPrefs.SetInt("Quality",0);
        Low.image.overrideSprite = OnButton;
        High.image.overrideSprite = OffButton;
    }

    public void HighButton()
    {
        PlayerPrefs.SetInt("Quality", 5);
        Low.image.overrideSprite = OffButton;
        High.image.overrideSprite = OnButton;
    }

    public void MuteButton()
    {
        // Sound 1 means muted; AudioListener.volume is global, so all audio goes silent.
        PlayerPrefs.SetInt("Sound", 1);

        mute.image.overrideSprite = OnButton;

        unmute.image.overrideSprite = OffButton;
        AudioListener.volume = 0;
    }

    public void UnMuteButton()
    {
        PlayerPrefs.SetInt("Sound", 0);
        mute.image.overrideSprite = OffButton;

        unmute.image.overrideSprite = OnButton;
        AudioListener.volume = 1;
    }

    void UIChecker()
    {
        // Restores toggle sprites and listener volume from saved preferences; missing keys read as
        // 0, giving Low quality with sound on.
        if(PlayerPrefs.GetInt("Quality")==0)
        {
            Low.image.overrideSprite = OnButton;
            High.image.overrideSprite = OffButton;
        }
        else
        {
            Low.image.overrideSprite = OffButton;
            High.image.overrideSprite = OnButton;
        }

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            mute.image.overrideSprite = OffButton;

            unmute.image.overrideSprite = OnButton;
            AudioListener.volume = 1;
        }
        else
        {
            mute.image.overrideSprite = OnButton;

            unmute.image.overrideSprite = OffButton;
            AudioListener.volume = 0;
        }
    }
    public void ExitMyGame()
    {
        Application.Quit();
    }
}
