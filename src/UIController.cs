/*
 * Runs the in-game UI buttons. It swaps the buy and sell panels, pauses and resumes, opens and
 * closes the shop, advances or clears progress saved in PlayerPrefs, and moves the player and
 * camera between three map areas. Pause, shop and map switching all write the same three time
 * controls: the static rates TimeRotationControl.timeIncrease and TimetoPlay.timeIncrease, and
 * Time.timeScale. Each call that freezes them needs a matching call that restores them. The static
 * canClickUI flag gates GoMap1, GoMap2 and Gomap3, and GoMap2 and Gomap3 recompute it from how
 * many listCuu and lstMission objects are active. Most handlers end by playing the button clip
 * when soundState is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// cuu1, cuu2 and cuu3 are tested directly in the map switches. Entries 3 to 5 are reached only
    /// through PlayerController.listCuu, so that array needs at least six entries once a map switch
    /// passes its gate.
    /// </summary>
    public GameObject cam, thePlayer, cuu1, cuu2, cuu3;
    public Button btnMap1, btnMap2, btnMap3, btnBuy, btnSell;
    /// <summary>
    /// These are static, so every UIController shares the current area. Start puts it back to map 1
    /// each time the scene starts. ResumeGame and btnClose read inMap1 to decide whether the
    /// rotation timer restarts.
    /// </summary>
    public static bool inMap2, inMap1, inMap3;
    /// <summary>
    /// Needs at least four sprites. Entries 0 and 1 are the buy button's two looks and 2 and 3 the
    /// sell button's two looks. The open panel's button shows 1 for buy or 3 for sell, and the
    /// closed one shows 0 or 2.
    /// </summary>
    public Sprite[] lstSpriteButton;
    /// <summary>
    /// The gate for map switching. It is recomputed only while CHECKHD is non-zero. Otherwise it
    /// keeps whatever value it last held, and GoMap1 only reads it.
    /// </summary>
    public static bool canClickUI;
    public DataManager data;
    public GameObject pnPause;
    /// <summary>
    /// ShowShop writes indices 0 to 3, so at least four Text entries are required. Index 2 holds
    /// the KEY_SOLENACTIVE count and index 3 the KEY_SOBAOACTIVE count.
    /// </summary>
    public Text[] lstText;
    public GameObject pnShop;
    public GameObject[] listMilk;
    public GameObject pnShopComing;
    public Constains container;

    /// <summary>
    /// One AudioSource on audioSound serves every button click. Each click reloads the clip from
    /// Resources and puts it in audio1.clip before playing.
    /// </summary>
    AudioSource audio1;
    AudioClip auclip1;
    /// <summary>
    /// Read once in Awake. A change to the stored sound setting is seen only when this object
    /// starts again.
    /// </summary>
    int soundState;
    public GameObject audioSound;

    public GameObject pn_Buy, pn_Sell;

    private void Awake()
    {
        audio1 = audioSound.GetComponent<AudioSource>();
        // Stopped so the source stays silent until a handler calls Play.
        audio1.Stop();
        // The default of 1 means sound is on when the key has never been saved.
        this.soundState = PlayerPrefs.GetInt(Constains.KEY_SOUND, 1);
    }

    private void Start()
    {
        // Map 1 is the starting area, so only its button is disabled. The other two keep their
        // state from the scene.
        btnMap1.enabled = false;
        inMap1 = true;
        inMap2 = false;
        inMap3 = false;
    }
    /// <summary>
    /// Shows the sell panel and hides the buy panel. OpenBuy does the reverse with the other sprite
    /// pair, so the two methods must change together.
    /// </summary>
    public void OpenSell()
    {
        pn_Sell.SetActive(true);
        btnSell.GetComponent<Image>().sprite = lstSpriteButton[3];
        btnBuy.GetComponent<Image>().sprite = lstSpriteButton[0];
        pn_Buy.SetActive(false);

    }
    public void OpenBuy()
    {

        pn_Buy.SetActive(true);
        btnSell.GetComponent<Image>().sprite = lstSpriteButton[2];
        btnBuy.GetComponent<Image>().sprite = lstSpriteButton[1];
        pn_Sell.SetActive(false);
    }

    /// <summary>
    /// Saves CHECKHD as 1, increments the saved day and reloads Map1. A missing KEY_DAY reads as 0,
    /// so the first call stores 1, the next 2, and so on. Only listCuu[0] has its two counters
    /// cleared before the load.
    /// </summary>
    public void NextDay()
    {
        if (soundState == 1)
        {
            auclip1 = (AudioClip)Resources.Load("Sound/button");
            audio1.clip = auclip1;
            audio1.Play();
        }
        // A non-zero CHECKHD makes GoMap2 and Gomap3 recompute canClickUI and toggle the map
        // buttons. NewGame leaves this key in place, while ResetGame and backwhenOver remove it.
        PlayerPrefs.SetInt("CHECKHD", 1);
        PlayerPrefs.Save();
        int day = PlayerPrefs.GetInt("KEY_DAY");
        day++;
        PlayerPrefs.SetInt("KEY_DAY", day);
        PlayerPrefs.Save();
        thePlayer.GetComponent<PlayerController>().listCuu[0].GetComponent<CuuController>().bienPhu = 0;
        thePlayer.GetComponent<PlayerController>().listCuu[0].GetComponent<CuuController>().checkDEm = 0;
        Application.LoadLevel("Map1");
    }
    /// <summary>
    /// Both custom timer rates and Time.timeScale go to zero. ResumeGame and btnClose restore the
    /// same pair of rates (0.00025, in Map 1 only, and 1.5e-05), so change them together.
    /// </summary>
    public void PauseGame()
    {
        pnPause.SetActive(true);
        if (thePlayer.GetComponent<StarManager>().txt_Full.activeInHierarchy)
        {
            thePlayer.GetComponent<StarManager>().txt_Full.SetActive(false);
        }
        if (thePlayer.GetComponent<StarManager>().txt_Full.activeInHierarchy)
        {
            thePlayer.GetComponent<StarManager>().txt_Full.SetActive(false);
        }
        TimeRotationControl.timeIncrease = 0.0f;
        TimetoPlay.timeIncrease = 0.0f;
        Time.timeScale = 0.0f;
        if (soundState == 1)
        {
            auclip1 = (AudioClip)Resources.Load("Sound/button");
            audio1.clip = auclip1;
            audio1.Play();
        }

    }
    /// <summary>
    /// Reverses PauseGame. It hides the pause panel, shows txt_Full again and restores the timers.
    /// Pausing in map 2 or 3 leaves the rotation rate at zero, which is the same value GoMap2 and
    /// Gomap3 set on entry.
    /// </summary>
    public void ResumeGame()
    {
        pnPause.SetActive(false);
        if (!thePlayer.GetComponent<StarManager>().txt_Full.activeInHierarchy)
        {
            thePlayer.GetComponent<StarManager>().txt_Full.SetActive(true);
        }
        if (!thePlayer.GetComponent<StarManager>().txt_Full.activeSelf)
        {
            thePlayer.GetComponent<StarManager>().txt_Full.SetActive(true);
        }
        if (inMap1)
        {
            TimeRotationControl.timeIncrease = 0.00025f;
        }
        TimetoPlay.timeIncrease = 1.5e-05f;
        // Set straight to 1, whatever the scale was before the pause.
        Time.timeScale = 1.0f;
        if (soundState == 1)
        {
            auclip1 = (AudioClip)Resources.Load("Sound/button");
            audio1.clip = auclip1;
            audio1.Play();
        }
    }
    /// <summary>
    /// Returns to the Menu scene. Time.timeScale is reset because it carries over between scene
    /// loads, and a pause or open shop leaves it at 0.
    /// </summary>
    public void BackMenu()
    {
        Application.LoadLevel("Menu");
        Time.timeScale = 1.0f;
        if (soundState == 1)
        {
            auclip1 = (AudioClip)Resources.Load("Sound/button");
            audio1.clip = auclip1;
            audio1.Play();
        }
    }
    /// <summary>
    /// Starts a run with KEY_SOCUUACTIVE at 3, clears the item counts and the three mission values,
    /// and reloads Map1. KEY_DAY and CHECKHD keep their values here, which is where this differs
    /// from ResetGame.
    /// </summary>
    public void NewGame()
    {
        PlayerPrefs.SetInt("KEY_SOCUUACTIVE", 3);
        PlayerPrefs.Save();
        // GetInt without a default reads a deleted key as 0, so the shop shows 0 for these counts
        // afterwards.
        PlayerPrefs.DeleteKey("SOTUILONG");
        PlayerPrefs.DeleteKey("SOTUI");
        PlayerPrefs.DeleteKey("SOSUA");
        PlayerPrefs.DeleteKey("KEY_SOSUAACTIVE");
        PlayerPrefs.SetInt("valueMissionCuu1", 0);
        PlayerPrefs.Save();
        // These two values sit in PlayerPrefs memory and can be read at once. The next Save, or
        // the write at application quit, puts them on disk.
        PlayerPrefs.SetInt("valueMissionCuu2", 0);
        PlayerPrefs.SetInt("valueMissionCuu3", 0);
        Application.LoadLevel("Map1");
        Time.timeScale = 1.0f;
        if (soundState == 1)
        {
            auclip1 = (AudioClip)Resources.Load("Sound/button");
            audio1.clip = auclip1;
            audio1.Play();
        }
    }

    public void checkTHung()
    {

    }
    /// <summary>
    /// Deletes the day, CHECKHD and several count keys, zeroes the three mission values and reloads
    /// Map1. With CHECKHD gone, GoMap2 and Gomap3 skip recomputing canClickUI and leave the map
    /// buttons unchanged until NextDay sets it again.
    /// </summary>
    public void ResetGame()
    {
        PlayerPrefs.DeleteKey("KEY_DAY");
        PlayerPrefs.DeleteKey("CHECKHD");
        PlayerPrefs.DeleteKey("KEY_SOCUUACTIVE");
        PlayerPrefs.DeleteKey("KEY_SOSUAACTIVE");
        PlayerPrefs.DeleteKey("SOTUI");
        PlayerPrefs.DeleteKey("SOSUA");
        Application.LoadLevel("Map1");
        PlayerPrefs.SetInt("valueMissionCuu1", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("valueMissionCuu2", 0);
        PlayerPrefs.SetInt("valueMissionCuu3", 0);
        Time.timeScale = 1.0f;
        if (soundState == 1)
        {
            auclip1 = (AudioClip)Resources.Load("Sound/button");
            audio1.clip = auclip1;
            audio1.Play();
        }
    }
    /// <summary>
    /// socuuHT and soMission are scratch counters for the gate in GoMap2 and Gomap3. soCUU, soSua
    /// and soBao hold the counts ShowShop read most recently.
    /// </summary>
    private int socuuHT, soCUU, soSua, soBao, soMission;

    /// <summary>
    /// Opening the shop freezes both Unity time and the custom timers, and it blocks item clicks
    /// until btnClose. Missing counts read as 0.
    /// </summary>
    public void ShowShop()
    {
        Time.timeScale = 0.0f;
        soCUU = PlayerPrefs.GetInt("KEY_SOCUUACTIVE");
        soSua = PlayerPrefs.GetInt("KEY_SOSUAACTIVE");
        soBao = PlayerPrefs.GetInt("KEY_SOBAOACTIVE");
        // Concatenating with an empty string turns the int into its decimal text, for example 3
        // becomes "3".
        lstText[0].text = "" + soCUU;
        lstText[1].text = "" + soSua;
        lstText[3].text = "" + soBao;
        lstText[2].text = "" + PlayerPrefs.GetInt("KEY_SOLENACTIVE");
        pnShop.SetActive(true);
        TimeRotationControl.timeIncrease = 0;
        TimetoPlay.timeIncrease = 0;
        ItemManager.canClick = false;
        if (soundState == 1)
        {
            auclip1 = (AudioClip)Resources.Load("Sound/button");
            audio1.clip = auclip1;
            audio1.Play();
        }
    }
    /// <summary>
    /// Closes the shop opened by ShowShop. It restores the same timer rates that ResumeGame does,
    /// but it hides txt_Full where ResumeGame shows it. It also zeroes the two DataManager purchase
    /// counters, so the next visit starts from 0.
    /// </summary>
    public void btnClose()
    {
        Time.timeScale = 1.0f;
        pnShop.SetActive(false);
        thePlayer.GetComponent<StarManager>().txt_Full.SetActive(false);
        if (inMap1)
        {
            TimeRotationControl.timeIncrease = 0.00025f;
        }
        TimetoPlay.timeIncrease = 1.5e-05f;
        data.KEYSHOPBUY_SOCUU = 0;
        data.KEYSHOPBUY_SOSUA = 0;
        ItemManager.canClick = true;
        if (soundState == 1)
        {
            auclip1 = (AudioClip)Resources.Load("Sound/button");
            audio1.clip = auclip1;
            audio1.Play();
        }
    }

    public void backwhenOver()
    {
        // DeleteAll removes every saved key, the sound setting included. On the next Awake,
        // KEY_SOUND reads as its default of 1. The click below still uses the soundState read
        // before the wipe.
        PlayerPrefs.DeleteAll();
        Application.LoadLevel("Menu");
        if (soundState == 1)
        {
            auclip1 = (AudioClip)Resources.Load("Sound/button");
            audio1.clip = auclip1;
            audio1.Play();
        }
    }

    /// <summary>
    /// Only how many of these are active matters, not their order. GoMap2 and Gomap3 compare that
    /// number with the number of active listCuu entries.
    /// </summary>
    public GameObject[] lstMission;

    /// <summary>
    /// Moves the player and camera to map 2 if the gate allows it. With CHECKHD set, the gate opens
    /// only when the two active counts match. For example, 3 active listCuu and 3 active lstMission
    /// open it, while 3 and 2 close it and the click does nothing.
    /// </summary>
    public void GoMap2()
    {
        // Cleared first so totals from an earlier click never add to this one.
        socuuHT = 0;
        soMission = 0;
        if (PlayerPrefs.GetInt("CHECKHD") != 0)
        {
            foreach (GameObject item in thePlayer.GetComponent<PlayerController>().listCuu)
            {
                if (item.activeInHierarchy)
                {
                    socuuHT += 1;
                }
            }
            for (int i = 0; i < lstMission.Length; i++)
            {
                if (lstMission[i].activeInHierarchy)
                {
                    soMission++;
                }
            }
            if (socuuHT == soMission)
            {
                canClickUI = true;
                socuuHT = 0;
                soMission = 0;
            }
            else
            {
                canClickUI = false;
            }
        }

        if (canClickUI)
        {
            if (soundState == 1)
            {
                auclip1 = (AudioClip)Resources.Load("Sound/button");
                audio1.clip = auclip1;
                audio1.Play();
            }
            inMap2 = true;
            inMap1 = false;
            inMap3 = false;

            // The map buttons change only once CHECKHD is set. Before that, their enabled flags
            // stay as they were.
            if (PlayerPrefs.GetInt("CHECKHD") != 0)
            {
                btnMap1.enabled = true;
                btnMap2.enabled = false;
                btnMap3.enabled = true;
            }


            thePlayer.GetComponent<ControllerMap2>().HaveMilkinFollow();
            thePlayer.GetComponent<ControllerMap2>().HaveChuaLong();
            if (thePlayer.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER != "tuilong" || thePlayer.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == string.Empty)
            {
                thePlayer.GetComponent<Animator>().SetBool("Idle_Nor", true);
                thePlayer.GetComponent<Animator>().SetBool("walkingnormal", true);
            }
            else
            {
                thePlayer.GetComponent<Animator>().SetBool("isWalkingNor", true);
                // Increments only while the count is below 1. From 0 it reaches 1, and later trips
                // carrying the item leave it there.
                if (StarManager.countStar < 1)
                {
                    StarManager.countStar++;
                }
            }
            // Turns every listCuu collider back on, so each entry must have a BoxCollider2D.
            for (int i = 0; i < thePlayer.GetComponent<PlayerController>().listCuu.Length; i++)
            {
                if (!thePlayer.GetComponent<PlayerController>().listCuu[i].GetComponent<BoxCollider2D>().enabled)
                {
                    thePlayer.GetComponent<PlayerController>().listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                }
            }
            thePlayer.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 11);

            // The rotation timer stops outside map 1. GoMap1 starts it again at 0.00025.
            TimeRotationControl.timeIncrease = 0f;
            if (thePlayer.GetComponent<ControllerMap2>().timeRotationDry.activeInHierarchy)
            {
                // This loop expects at least 4 active Images, the object's own included, in the dry
                // timer and in each mission icon. With fewer, indexing throws. Only the component's
                // enabled flag changes, so the same children are found on each call.
                for (int i = 0; i < 4; i++)
                {
                    Image[] timeFull = thePlayer.GetComponent<ControllerMap2>().timeRotationDry.GetComponentsInChildren<Image>();
                    timeFull[i].enabled = true;
                }
            }
            if (cuu1.activeInHierarchy)
            {
                TimeRotationControl.timeIncrease = 0f;
                // Each active listCuu entry's mission icons are hidden when leaving map 1, and
                // GoMap1 shows them again. Every block reads its own controller type, so
                // listCuu[0] to [5] must carry CuuController through Cuu6Controller in that order.
                if (cuu1.GetComponent<CuuController>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[0].GetComponent<CuuController>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = false;
                    }
                }
            }
            if (cuu2.activeInHierarchy)
            {
                if (cuu2.GetComponent<Cuu2Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[1].GetComponent<Cuu2Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = false;
                    }
                }
            }
            if (cuu3.activeInHierarchy)
            {
                if (cuu3.GetComponent<Cuu3Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[2].GetComponent<Cuu3Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = false;
                    }
                }
            }

            if (thePlayer.GetComponent<PlayerController>().listCuu[3].activeInHierarchy)
            {
                if (thePlayer.GetComponent<PlayerController>().listCuu[3].GetComponent<Cuu4Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[3].GetComponent<Cuu4Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = false;
                    }
                }
            }

            if (thePlayer.GetComponent<PlayerController>().listCuu[4].activeInHierarchy)
            {
                if (thePlayer.GetComponent<PlayerController>().listCuu[4].GetComponent<Cuu5Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[4].GetComponent<Cuu5Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = false;
                    }
                }
            }

            if (thePlayer.GetComponent<PlayerController>().listCuu[5].activeInHierarchy)
            {
                if (thePlayer.GetComponent<PlayerController>().listCuu[5].GetComponent<Cuu6Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[5].GetComponent<Cuu6Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = false;
                    }
                }
            }
            // GoMap1 sets this back to false, so it is true only while the player is away from map
            // 1.
            CuuController.checkGomap2 = true;
            thePlayer.GetComponent<PlayerController>().hoanThanhchang1(1, -1);
            // The camera is placed directly and keeps z at -10 so it stays in front of the 2D
            // scene. lstPosMap1 needs at least ten entries for index 9.
            cam.transform.position = new Vector3(33.8f, -53.4f, -10f);
            thePlayer.transform.position = thePlayer.GetComponent<PlayerController>().lstPosMap1[9].position;
            thePlayer.GetComponent<PlayerController>().gotoPos2Map2();
        }
    }
    /// <summary>
    /// Returns to map 1. It does not recompute canClickUI, so it depends on the value GoMap2 or
    /// Gomap3 last stored.
    /// </summary>
    public void GoMap1()
    {
        if (canClickUI)
        {
            if (soundState == 1)
            {
                auclip1 = (AudioClip)Resources.Load("Sound/button");
                audio1.clip = auclip1;
                audio1.Play();
            }
            inMap1 = true;
            inMap2 = false;
            inMap3 = false;
            // The button states are the reverse of GoMap2's. Map 1's button turns off and the
            // other two turn on.
            if (PlayerPrefs.GetInt("CHECKHD") != 0)
            {
                btnMap1.enabled = false;
                btnMap2.enabled = true;
                btnMap3.enabled = true;
            }

            thePlayer.GetComponent<PlayerController>().hoanThanhchang1(1, -1);
            thePlayer.GetComponent<PlayerController>().gotoPos0Map1();
            thePlayer.GetComponent<ControllerMap2>().HaveThungDry();

            // This rate must match the one ResumeGame and btnClose restore. Change all three
            // together.
            TimeRotationControl.timeIncrease = 0.00025f;
            CuuController.checkGomap2 = false;

            // Whatever the player carried is dropped. The key is cleared and both child sprites
            // are set to lstItem[6], so the player needs at least two children and lstItem at
            // least seven entries.
            thePlayer.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER = string.Empty;
            thePlayer.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = thePlayer.GetComponent<PlayerController>().lstItem[6];
            thePlayer.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = thePlayer.GetComponent<PlayerController>().lstItem[6];
            // These camera coordinates for map 1 must match the area the player reaches through
            // gotoPos0Map1.
            cam.transform.position = new Vector3(0f, 0.5f, -10f);

            thePlayer.GetComponent<Animator>().SetBool("Idle_Nor", true);
            thePlayer.GetComponent<Animator>().SetBool("Idle_item", false);
            if (thePlayer.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == "GOMAKEWOOL")
            {
                if (!thePlayer.GetComponent<PlayerController>().listItems[12].activeSelf)
                {
                    thePlayer.GetComponent<PlayerController>().listItems[12].SetActive(true);
                    thePlayer.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER = string.Empty;
                    thePlayer.GetComponent<Animator>().SetBool("Idle_Nor", true);
                }
            }

            if (thePlayer.GetComponent<ControllerMap2>().timeRotationDry.activeInHierarchy)
            {
                // The dry timer images are hidden in map 1 and map 3 and shown only by GoMap2,
                // which is the reverse of the mission icons.
                for (int i = 0; i < 4; i++)
                {
                    Image[] timeFull = thePlayer.GetComponent<ControllerMap2>().timeRotationDry.GetComponentsInChildren<Image>();
                    timeFull[i].enabled = false;
                }
            }


            // The mission icons become visible again for each active listCuu entry whose mission
            // object is active. This undoes what GoMap2 and Gomap3 hide.
            if (cuu1.activeInHierarchy)
            {
                if (cuu1.GetComponent<CuuController>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[0].GetComponent<CuuController>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = true;
                    }
                }
            }
            if (cuu2.activeInHierarchy && cuu2.GetComponent<Cuu2Controller>().mission.activeInHierarchy)
            {
                for (int i = 0; i < 4; i++)
                {
                    Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[1].GetComponent<Cuu2Controller>().mission.GetComponentsInChildren<Image>();
                    Mission[i].enabled = true;
                }
            }
            if (cuu3.activeInHierarchy && cuu3.GetComponent<Cuu3Controller>().mission.activeInHierarchy)
            {
                for (int i = 0; i < 4; i++)
                {
                    Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[2].GetComponent<Cuu3Controller>().mission.GetComponentsInChildren<Image>();
                    Mission[i].enabled = true;
                }
            }

            if (thePlayer.GetComponent<PlayerController>().listCuu[3].activeInHierarchy)
            {
                if (thePlayer.GetComponent<PlayerController>().listCuu[3].GetComponent<Cuu4Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[3].GetComponent<Cuu4Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = true;
                    }
                }
            }

            if (thePlayer.GetComponent<PlayerController>().listCuu[4].activeInHierarchy)
            {
                if (thePlayer.GetComponent<PlayerController>().listCuu[4].GetComponent<Cuu5Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[4].GetComponent<Cuu5Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = true;
                    }
                }
            }

            if (thePlayer.GetComponent<PlayerController>().listCuu[5].activeInHierarchy)
            {
                if (thePlayer.GetComponent<PlayerController>().listCuu[5].GetComponent<Cuu6Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[5].GetComponent<Cuu6Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = true;
                    }
                }
            }

        }
    }

    /// <summary>
    /// Waits 2 seconds of scaled time, then shows pnShopComing if it is hidden. While
    /// Time.timeScale is 0, during a pause or an open shop, the wait does not finish until time
    /// resumes.
    /// </summary>
    IEnumerator showComming()
    {
        yield return new WaitForSeconds(2.0f);
        if (!pnShopComing.activeSelf)
        {
            pnShopComing.SetActive(true);
        }
    }
    /// <summary>
    /// Waits 3 seconds of scaled time, then hides pnShopComing if it is showing. It is subject to
    /// the same freeze as showComming.
    /// </summary>
    IEnumerator close()
    {
        yield return new WaitForSeconds(3.0f);
        if (pnShopComing.activeInHierarchy)
        {
            pnShopComing.SetActive(false);
        }
    }
    /// <summary>
    /// Moves to map 3 with the same gate as GoMap2. Unlike GoMap2, it also calls HaveTuiLong, does
    /// not change StarManager.countStar and does not set CuuController.checkGomap2.
    /// </summary>
    public void Gomap3()
    {
        socuuHT = 0;
        soMission = 0;
        if (PlayerPrefs.GetInt("CHECKHD") != 0)
        {
            foreach (GameObject item in thePlayer.GetComponent<PlayerController>().listCuu)
            {
                if (item.activeInHierarchy)
                {
                    socuuHT += 1;
                }
            }
            for (int i = 0; i < lstMission.Length; i++)
            {
                if (lstMission[i].activeInHierarchy)
                {
                    soMission++;
                }
            }
            if (socuuHT == soMission)
            {
                canClickUI = true;
                socuuHT = 0;
                soMission = 0;
            }
            else
            {
                canClickUI = false;
            }
        }
        if (canClickUI)
        {
            if (soundState == 1)
            {
                auclip1 = (AudioClip)Resources.Load("Sound/button");
                audio1.clip = auclip1;
                audio1.Play();
            }
            inMap1 = false;
            inMap2 = false;
            inMap3 = true;

            thePlayer.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 17);
            thePlayer.GetComponent<ControllerMap2>().HaveMilkinFollow();
            thePlayer.GetComponent<ControllerMap2>().HaveChuaLong();
            thePlayer.GetComponent<ControllerMap2>().HaveTuiLong();
            // Map 3's button turns off and the other two turn on, but only once CHECKHD is set.
            if (PlayerPrefs.GetInt("CHECKHD") != 0)
            {
                btnMap1.enabled = true;
                btnMap2.enabled = true;
                btnMap3.enabled = false;
            }
            for (int i = 0; i < thePlayer.GetComponent<PlayerController>().listCuu.Length; i++)
            {
                if (!thePlayer.GetComponent<PlayerController>().listCuu[i].GetComponent<BoxCollider2D>().enabled)
                {
                    thePlayer.GetComponent<PlayerController>().listCuu[i].GetComponent<BoxCollider2D>().enabled = true;

                }
            }
            if (thePlayer.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER != "tuilong" || thePlayer.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == string.Empty)
            {
                thePlayer.GetComponent<Animator>().SetBool("Idle_Nor", true);
                thePlayer.GetComponent<Animator>().SetBool("walkingnormal", true);
            }
            else
            {
                thePlayer.GetComponent<Animator>().SetBool("isWalkingNor", true);
            }
            // The rotation timer stops here as it does in map 2. Only GoMap1 restarts it.
            TimeRotationControl.timeIncrease = 0f;
            // Needs lstPosMap1 to hold at least 21 entries for index 20.
            thePlayer.transform.position = thePlayer.GetComponent<PlayerController>().lstPosMap1[20].position;
            thePlayer.GetComponent<PlayerController>().gotoPos3Map3();
            // Placed directly like the other map switches, keeping z at -10.
            cam.transform.position = new Vector3(-59.4f, -53.3f, -10f);


            // The dry timer images are hidden in map 3, just as in map 1.
            if (thePlayer.GetComponent<ControllerMap2>().timeRotationDry.activeInHierarchy)
            {
                for (int i = 0; i < 4; i++)
                {
                    Image[] timeFull = thePlayer.GetComponent<ControllerMap2>().timeRotationDry.GetComponentsInChildren<Image>();
                    timeFull[i].enabled = false;
                }
            }
            // When the carried item key is GOMAKEWOOL, the player takes its item idle pose and
            // both child sprites show lstItem[9], so lstItem needs at least ten entries.
            if (thePlayer.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == "GOMAKEWOOL")
            {
                thePlayer.GetComponent<Animator>().SetBool("Idle_item", true);
                thePlayer.GetComponent<Animator>().SetBool("Idle_Nor", false);
                thePlayer.gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = thePlayer.GetComponent<PlayerController>().lstItem[9];
                thePlayer.gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = thePlayer.GetComponent<PlayerController>().lstItem[9];
            }
            // As in GoMap2, the mission icons of each active listCuu entry are hidden on arrival.
            // GoMap1 shows them again.
            if (cuu1.activeInHierarchy)
            {
                if (cuu1.GetComponent<CuuController>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[0].GetComponent<CuuController>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = false;
                    }
                }
            }
            if (cuu2.activeInHierarchy && cuu2.GetComponent<Cuu2Controller>().mission.activeInHierarchy)
            {
                for (int i = 0; i < 4; i++)
                {
                    Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[1].GetComponent<Cuu2Controller>().mission.GetComponentsInChildren<Image>();
                    Mission[i].enabled = false;
                }
            }
            if (cuu3.activeInHierarchy && cuu3.GetComponent<Cuu3Controller>().mission.activeInHierarchy)
            {
                for (int i = 0; i < 4; i++)
                {
                    Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[2].GetComponent<Cuu3Controller>().mission.GetComponentsInChildren<Image>();
                    Mission[i].enabled = false;
                }
            }

            if (thePlayer.GetComponent<PlayerController>().listCuu[3].activeInHierarchy)
            {
                if (thePlayer.GetComponent<PlayerController>().listCuu[3].GetComponent<Cuu4Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[3].GetComponent<Cuu4Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = false;
                    }
                }
            }

            if (thePlayer.GetComponent<PlayerController>().listCuu[4].activeInHierarchy)
            {
                if (thePlayer.GetComponent<PlayerController>().listCuu[4].GetComponent<Cuu5Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[4].GetComponent<Cuu5Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = false;
                    }
                }
            }
            if (thePlayer.GetComponent<PlayerController>().listCuu[5].activeInHierarchy)
            {
                if (thePlayer.GetComponent<PlayerController>().listCuu[5].GetComponent<Cuu6Controller>().mission.activeInHierarchy)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Image[] Mission = thePlayer.GetComponent<PlayerController>().listCuu[5].GetComponent<Cuu6Controller>().mission.GetComponentsInChildren<Image>();
                        Mission[i].enabled = false;
                    }
                }
            }

        }
    }
}
