/*
 * Restores and saves the farm scene's progress through PlayerPrefs, and runs the scripted
 * tutorial, for the GameObject that also carries PlayerController, StarManager and an Animator.
 * Awake reads the saved day, sheep and milk counts and, while CHECKHD is 0, forces the first
 * tutorial step; Start runs after it and restores bags, sacks and barrels, so Start sees the
 * KEY_SOBAOACTIVE value Awake may have written. HD is the tutorial state machine: most steps leave
 * one listItems collider clickable and swap which listHD hint shows, and Awake, thuHoach and
 * checkGoMakeWool advance it. HaveChuaLong, HaveTuiLong and HaveMilkinFollow each move a carried
 * item into the first free child of a listItems container, save the new count, and reset the
 * sprites in the player's hands.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerMap2 : MonoBehaviour
{
    /// <summary>
    /// Set in Start; thuHoachWool and its coroutine drive the "wash" flag through it, so they need
    /// Start to have run first.
    /// </summary>
    private Animator anim;
    public GameObject timeRotationDry;
    /// <summary>
    /// Index 0 is the sprite HaveChuaLong gives stored wool; index 1 is the sprite the first active
    /// child of listItems[11] gets when washing ends.
    /// </summary>
    public Sprite[] lstSprAfter;

    /// <summary>
    /// Copied from CHECKHD in Awake; 0 means the tutorial is still running, and Start restores
    /// barrels only when it is not 0.
    /// </summary>
    public int isHuongDan;
    /// <summary>
    /// HD addresses entries 0 to 16, so the array needs at least 17; steps 1 to 5 show hints 0 to
    /// 4, step 6 shows hint 6, and later steps mostly show the hint one below their number.
    /// </summary>
    public GameObject[] listHD;
    public static int KEY_HUONGDAN;
    public GameObject UIObj;
    public GameObject effNextDay;
    /// <summary>
    /// Receives KEY_DAY = 1 and container.SaveDay only in Awake's tutorial branch.
    /// </summary>
    public DataManager data;
    /// <summary>
    /// Mirrors SOTUI: loaded in Start, then raised by one and saved each time HaveChuaLong or
    /// HaveTuiLong fills a child of listItems[6].
    /// </summary>
    public int countTuiLong;
    public int countMilk;

    //thungcanhbe
    public GameObject[] lsThungcanhbe;
    public Sprite sprThung;

    public Constains container;

    private void Awake()
    {
       // GetInt returns 0 for a missing key, so on a first run day is 0, not 1, and the first
       // sheep's mission progress below is cleared.
       int day =  PlayerPrefs.GetInt("KEY_DAY");


        // Only on day 1 is valueMissionCuu1 kept; any other day starts that mission from zero.
        if (day != 1)
        {
            PlayerPrefs.SetInt("valueMissionCuu1", 0);
            PlayerPrefs.Save();
        }

        // Activates the first soCuu sheep in listCuu order; a count larger than listCuu's length
        // makes the indexing throw.
        int soCuu = PlayerPrefs.GetInt("KEY_SOCUUACTIVE");
        for (int i = 0; i < soCuu; i++)
        {
            this.gameObject.GetComponent<PlayerController>().listCuu[i].SetActive(true);
        }

        // Read here because Start, which runs after Awake, also uses isHuongDan to decide whether
        // barrels come back.
        isHuongDan = PlayerPrefs.GetInt("CHECKHD");
        int soSuaActive = PlayerPrefs.GetInt("KEY_SOSUAACTIVE");
        // Activates the first soSuaActive children of listItems[10]; HaveMilkinFollow fills the
        // same children in the same order, so the saved count maps back onto them.
        for (int i = 0; i < soSuaActive; i++)
        {
            this.gameObject.GetComponent<PlayerController>()
                .listItems[10].transform.GetChild(i).gameObject.SetActive(true);
        }

        // CHECKHD of 0 means the tutorial is not finished. This forces day 1, three sacks, and
        // only the first sheep, whatever was restored above.
        if (isHuongDan == 0)
        {
            // Start reads this key after Awake, so it sees the value set here rather than the
            // saved one.
            PlayerPrefs.SetInt("KEY_SOBAOACTIVE", 3);
            PlayerPrefs.Save();
            // isHuongDan is 0 here, so HD acts: it shows hint 0 and leaves only listItems[0]
            // clickable.
            HD(isHuongDan, 1);
            data.KEY_DAY = 1;
            PlayerPrefs.SetInt("KEY_DAY", data.KEY_DAY);
            PlayerPrefs.Save();
            data.SetData(container.SaveDay);
            // Overrides the restore loop above: with KEY_SOCUUACTIVE 3, sheep 1 and 2 were just
            // activated and are hidden again here. listCuu must hold at least six entries.
            this.gameObject.GetComponent<PlayerController>().listCuu[0].SetActive(true);
            this.gameObject.GetComponent<PlayerController>().listCuu[1].SetActive(false);
            this.gameObject.GetComponent<PlayerController>().listCuu[2].SetActive(false);
            this.gameObject.GetComponent<PlayerController>().listCuu[3].SetActive(false);
            this.gameObject.GetComponent<PlayerController>().listCuu[4].SetActive(false);
            this.gameObject.GetComponent<PlayerController>().listCuu[5].SetActive(false);
        }
    }

    private void Start()
    {
        anim = GetComponent<Animator>();
        // The restored bags get the lstItem[7] sprite, not lstSprAfter[0]. SOTUI is the key that
        // every writer of the bag count writes.
        countTuiLong = PlayerPrefs.GetInt("SOTUI");
        // Shows the first countTuiLong children of listItems[6]. HaveChuaLong and HaveTuiLong fill
        // the first inactive child, so with SOTUI 4 children 0 to 3 come back. A count above the
        // child count makes GetChild throw.
        for (int i = 0; i < countTuiLong; i++)
        {
            this.gameObject.GetComponent<PlayerController>().listItems[6].transform.GetChild(i).gameObject.SetActive(true);
            this.gameObject.GetComponent<PlayerController>().listItems[6].transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = this.gameObject.GetComponent<PlayerController>().lstItem[7];
        }

        int soBao = PlayerPrefs.GetInt("KEY_SOBAOACTIVE");
        // Sacks come from StarManager.listBao, activated in list order.
        for (int i = 0; i < soBao; i++)
        {
            this.gameObject.GetComponent<StarManager>().listBao[i].SetActive(true);
        }


        // During the tutorial no barrels are restored, even if THUNGCANHBE is above 0.
        if (isHuongDan != 0)
        {
            int soThung = PlayerPrefs.GetInt("THUNGCANHBE");
            for (int i = 0; i < soThung; i++)
            {
                // The first soThung entries get sprThung, whichever entries were counted when the
                // number was saved.
                lsThungcanhbe[i].SetActive(true);
                lsThungcanhbe[i].GetComponent<SpriteRenderer>().sprite = sprThung;
            }
        }
    }

    /// <summary>
    /// Recounted from zero on every call to checkThungCanhBeNuoc.
    /// </summary>
    private int countthung;

    /// <summary>
    /// Recounts active barrels showing the sprite named "item_23" and stores that number under
    /// THUNGCANHBE, replacing any value thuHoach added. Example: four active barrels, two with that
    /// sprite, save 2, and the next Start shows lsThungcanhbe[0] and [1].
    /// </summary>
    public void checkThungCanhBeNuoc()
    {
        countthung = 0;
        foreach (GameObject obj in lsThungcanhbe)
        {
            // activeInHierarchy also skips barrels whose parent object is inactive.
            if (obj.activeInHierarchy && obj.GetComponent<SpriteRenderer>().sprite.name == "item_23")
            {
                countthung++;
            }
        }

        PlayerPrefs.SetInt("THUNGCANHBE", countthung);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Runs tutorial step nextHD only while checkHD == 0, i.e. while CHECKHD reports the tutorial as
    /// unfinished. Most steps enable the collider of exactly one listItems entry, disable all
    /// others, and swap which listHD hint is visible.
    /// </summary>
    public void HD(int checkHD, int nextHD)
    {
        
        // Any other CHECKHD value makes HD do nothing, so callers pass the saved CHECKHD straight
        // in. Step numbers with no case, such as 0 or 19, also do nothing.
        if (checkHD == 0)
        {
            switch (nextHD)
            {
                case 1:
                    UIObj.GetComponent<UIController>().btnMap1.enabled = false;
                    UIObj.GetComponent<UIController>().btnMap2.enabled = false;
                    UIObj.GetComponent<UIController>().btnMap3.enabled = false;

                    // Each entry gets GetComponent<BoxCollider2D>(), so every listItems entry
                    // needs one; listItems[0] is the only collider left on and hint 0 appears.
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 0)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[0].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[0].SetActive(true);
                        }
                    }

                    // Steps 1 to 5 and 8 keep the first sheep unclickable; step 6 is where it
                    // becomes clickable.
                    this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<BoxCollider2D>()
                        .enabled = false;

                    break;
                // Steps 2 to 5, 7 and 8 share one pattern: hide hint 6, show the next hint, and
                // leave one listItems collider on. The targets are 14, 4, 2, 1, 3 and 5 in that
                // order; a target index past the array's end is never reached, leaving every
                // collider off.
                case 2:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 14)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[14].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[1].SetActive(true);
                            // Hint 6 is the one step 6 shows beside the sheep; this and the
                            // following cases close it when the tutorial moves on.
                            listHD[6].SetActive(false);
                        }
                    }

                    this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<BoxCollider2D>()
                        .enabled = false;
                    break;
                case 3:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 4)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[4].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[2].SetActive(true);
                            listHD[6].SetActive(false);
                        }
                    }

                    this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<BoxCollider2D>()
                        .enabled = false;
                    break;
                case 4:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 2)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[2].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[3].SetActive(true);
                            listHD[6].SetActive(false);
                        }
                    }

                    this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<BoxCollider2D>()
                        .enabled = false;

                    break;
                case 5:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 1)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[1].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[4].SetActive(true);
                            listHD[6].SetActive(false);
                        }
                    }

                    this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<BoxCollider2D>()
                        .enabled = false;
                    break;
                // Step 7 leaves the first sheep's collider as step 6 set it.
                case 7:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 3)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[3].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[5].SetActive(true);
                            listHD[6].SetActive(false);
                        }
                    }

                    break;
                case 8:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 5)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[5].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[7].SetActive(true);
                            listHD[6].SetActive(false);
                        }
                    }

                    this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<BoxCollider2D>()
                        .enabled = false;
                    break;
                // Step 9 hands over from hint 7 to hint 8 without touching hint 6, and leaves the
                // sheep collider as it was.
                case 9:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 6)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[6].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[8].SetActive(true);
                            listHD[7].SetActive(false);
                        }
                    }

                    break;
                // Step 10 turns off every item collider and leaves only btnMap2 usable, so the map
                // button is the one thing the player can press.
                case 10:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                            .enabled = false;
                    }

                    UIObj.GetComponent<UIController>().btnMap1.enabled = false;
                    UIObj.GetComponent<UIController>().btnMap2.enabled = true;
                    UIObj.GetComponent<UIController>().btnMap3.enabled = false;
                    
                    listHD[8].SetActive(false);
                    listHD[9].SetActive(true);
                    break;
                // Step 11 hides the first sheep and makes listItems[7] the only target; hints 11
                // and 12, used by later steps, are closed if showing.
                case 11:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 7)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listCuu[0].SetActive(false);
                            this.gameObject.GetComponent<PlayerController>().listItems[7].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[10].SetActive(true);
                            listHD[9].SetActive(false);

                            if (listHD[11].activeInHierarchy)
                            {
                                listHD[11].SetActive(false);
                            }

                            if (listHD[12].activeInHierarchy)
                            {
                                listHD[12].SetActive(false);
                            }


                            UIObj.GetComponent<UIController>().btnMap1.enabled = false;
                            UIObj.GetComponent<UIController>().btnMap2.enabled = false;
                            UIObj.GetComponent<UIController>().btnMap3.enabled = false;
                        }
                    }

                    // Clears the first sheep's open mission along with its counters and saved
                    // progress, so the hidden sheep keeps no pending request. This runs after the
                    // loop, whatever length listItems has.
                    if (this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<CuuController>()
                        .mission.activeInHierarchy == true)
                    {
                        this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<CuuController>()
                            .bienPhu = 0;
                        this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<CuuController>()
                            .checkDEm = 0;
                        PlayerPrefs.SetInt("valueMissionCuu1", 0);
                        PlayerPrefs.Save();
                        this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<CuuController>()
                            .mission.SetActive(false);
                    }

                    break;
                // Steps 12 to 15 move the single target through listItems 9, 11, 8 and 12 and the
                // hint through 11, 12, 13 and 14, closing earlier wool hints that may still be
                // showing.
                case 12:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 9)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[9].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[11].SetActive(true);
                            listHD[10].SetActive(false);
                        }
                    }

                    break;
                // Step 13 is the one thuHoach requests after washing, so listItems[11] becomes
                // clickable once the washed child has its new sprite.
                case 13:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 11)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[11].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[12].SetActive(true);
                            listHD[11].SetActive(false);
                            if (listHD[10].activeInHierarchy)
                            {
                                listHD[10].SetActive(false);
                            }
                        }
                    }

                    break;
                case 14:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 8)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[8].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[13].SetActive(true);
                            listHD[11].SetActive(false);
                            if (listHD[12].activeInHierarchy)
                            {
                                listHD[12].SetActive(false);
                            }

                            if (listHD[10].activeInHierarchy)
                            {
                                listHD[10].SetActive(false);
                            }
                        }
                    }

                    break;
                case 15:
                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 12)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[12].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[14].SetActive(true);
                            if (listHD[13].activeInHierarchy)
                            {
                                listHD[13].SetActive(false);
                            }

                            listHD[11].SetActive(false);
                            if (listHD[12].activeInHierarchy)
                            {
                                listHD[12].SetActive(false);
                            }

                            if (listHD[10].activeInHierarchy)
                            {
                                listHD[10].SetActive(false);
                            }
                        }
                    }

                    break;
                // Step 16, requested by checkGoMakeWool, unlocks only btnMap3 and saves three
                // sheep, one milk and three sacks for the next Awake and Start. The writes and
                // hint changes sit inside the loop over listItems, so with an empty listItems none
                // of them happen.
                case 16:

                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        UIObj.GetComponent<UIController>().btnMap1.enabled = false;
                        UIObj.GetComponent<UIController>().btnMap2.enabled = false;
                        UIObj.GetComponent<UIController>().btnMap3.enabled = true;

                        PlayerPrefs.SetInt("KEY_SOCUUACTIVE", 3);
                        PlayerPrefs.Save();
                        
                        PlayerPrefs.SetInt("KEY_SOSUAACTIVE", 1);
                        PlayerPrefs.Save();

                        PlayerPrefs.SetInt("KEY_SOBAOACTIVE", 3);
                        PlayerPrefs.Save();

                        print("so cuu : " + PlayerPrefs.GetInt("KEY_SOCUUACTIVE"));
                        this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                            .enabled = false;
                        listHD[15].SetActive(true);
                        if (listHD[14].activeInHierarchy)
                        {
                            listHD[14].SetActive(false);
                        }

                        if (listHD[13].activeInHierarchy)
                        {
                            listHD[13].SetActive(false);
                        }

                        listHD[11].SetActive(false);
                        if (listHD[12].activeInHierarchy)
                        {
                            listHD[12].SetActive(false);
                        }

                        if (listHD[10].activeInHierarchy)
                        {
                            listHD[10].SetActive(false);
                        }
                    }


                    break;
                // Step 17 locks the map buttons again and makes listItems[13] the target with hint
                // 16.
                case 17:
                    UIObj.GetComponent<UIController>().btnMap1.enabled = false;
                    UIObj.GetComponent<UIController>().btnMap2.enabled = false;
                    UIObj.GetComponent<UIController>().btnMap3.enabled = false;

                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        if (j != 13)
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                                .enabled = false;
                        }
                        else
                        {
                            this.gameObject.GetComponent<PlayerController>().listItems[13].GetComponent<BoxCollider2D>()
                                .enabled = true;
                            listHD[15].SetActive(false);
                            listHD[16].SetActive(true);

                            if (listHD[13].activeInHierarchy)
                            {
                                listHD[13].SetActive(false);
                            }

                            listHD[11].SetActive(false);
                            if (listHD[12].activeInHierarchy)
                            {
                                listHD[12].SetActive(false);
                            }

                            if (listHD[10].activeInHierarchy)
                            {
                                listHD[10].SetActive(false);
                            }
                        }
                    }

                    break;
                // Step 18 only closes hint 16; colliders and buttons keep the state step 17 left.
                case 18:
                    listHD[16].SetActive(false);
                    break;
                // Step 6 is the only step that enables the first sheep's collider; it shows hint
                // 6, closes hints 0 to 5 and turns every item collider off, so the sheep is the
                // one target.
                case 6:
                    this.gameObject.GetComponent<PlayerController>().listCuu[0].GetComponent<BoxCollider2D>()
                        .enabled = true;
                    listHD[6].SetActive(true);

                    if (listHD[5].activeInHierarchy)
                    {
                        listHD[5].SetActive(false);
                    }

                    if (listHD[4].activeInHierarchy)
                    {
                        listHD[4].SetActive(false);
                    }

                    if (listHD[3].activeInHierarchy)
                    {
                        listHD[3].SetActive(false);
                    }

                    if (listHD[2].activeInHierarchy)
                    {
                        listHD[2].SetActive(false);
                    }

                    if (listHD[1].activeInHierarchy)
                    {
                        listHD[1].SetActive(false);
                    }

                    if (listHD[0].activeInHierarchy)
                    {
                        listHD[0].SetActive(false);
                    }


                    for (int j = 0; j < this.gameObject.GetComponent<PlayerController>().listItems.Length; j++)
                    {
                        this.gameObject.GetComponent<PlayerController>().listItems[j].GetComponent<BoxCollider2D>()
                            .enabled = false;
                    }

                    break;
            }
        }
    }


    /// <summary>
    /// Starts washing: the player stands at lstPosMap1[21] while listItems[7] gets its harvest
    /// flags, and the thuHoach coroutine ends the wash three seconds later.
    /// </summary>
    public void thuHoachWool()
    {
        anim.SetBool("wash", true);
        this.transform.position = this.gameObject.GetComponent<PlayerController>().lstPosMap1[21].position;
        this.gameObject.GetComponent<PlayerController>().listItems[7].GetComponent<Animator>().SetBool("endwool", false);

        this.gameObject.GetComponent<PlayerController>().listItems[7].GetComponent<Animator>().SetBool("thuhoach", true);
        StartCoroutine(thuHoach());
    }

    /// <summary>
    /// After three seconds, marks the first active child among the first three of listItems[11] as
    /// washed, counts it under THUNGCANHBE and sets KEY_WOOL to "washok". Only one child changes
    /// per wash; if none of the three is active, nothing is counted and KEY_WOOL stays as it was.
    /// </summary>
    IEnumerator thuHoach()
    {
        yield return new WaitForSeconds(3f);
        anim.SetBool("wash", false);
        this.gameObject.GetComponent<PlayerController>().listItems[7].GetComponent<Animator>().SetBool("back", true);
        this.gameObject.GetComponent<PlayerController>().listItems[7].GetComponent<Animator>()
            .SetBool("thuhoach", false);
        for (int i = 0; i < 3; i++)
        {
            if (this.gameObject.GetComponent<PlayerController>().listItems[11].transform.GetChild(i).gameObject
                .activeSelf)
            {
                this.gameObject.GetComponent<PlayerController>().listItems[11].transform.GetChild(i).gameObject
                    .GetComponent<SpriteRenderer>().sprite = lstSprAfter[1];

                int soTHung = PlayerPrefs.GetInt("THUNGCANHBE");
                // Pre-increment writes the new value, so a saved 2 becomes 3. A later
                // checkThungCanhBeNuoc overwrites this with its own recount.
                PlayerPrefs.SetInt("THUNGCANHBE", ++soTHung);
                PlayerPrefs.Save();

                this.gameObject.GetComponent<PlayerController>().KEY_WOOL = "washok";
                break;
            }
        }

        // The player returns to lstPosMap1[11] whether or not a child was found, and tutorial step
        // 13 runs only while CHECKHD is 0.
        this.transform.position = this.gameObject.GetComponent<PlayerController>().lstPosMap1[11].position;
        HD(PlayerPrefs.GetInt("CHECKHD"), 13);
    }

    /// <summary>
    /// Stores carried wool when haveChauLong is set: the first inactive of the first 16 children of
    /// listItems[6] is shown with lstSprAfter[0] and the bag count rises. Example: children 0 to 2
    /// active and countTuiLong 3 gives child 3 active and SOTUI 4.
    /// </summary>
    public void HaveChuaLong()
    {
        if (this.gameObject.GetComponent<PlayerController>().haveChauLong)
        {
            for (int i = 0; i < 16; i++)
            {
                if (!this.gameObject.GetComponent<PlayerController>().listItems[6].gameObject.transform.GetChild(i)
                    .gameObject.activeSelf)
                {
                    countTuiLong++;
                    PlayerPrefs.SetInt("SOTUI", countTuiLong);
                    PlayerPrefs.Save();
                    this.gameObject.GetComponent<PlayerController>().listItems[6].gameObject.transform.GetChild(i)
                        .gameObject.SetActive(true);
                    this.gameObject.GetComponent<PlayerController>().listItems[6].gameObject.transform.GetChild(i)
                        .gameObject.GetComponent<SpriteRenderer>().sprite = lstSprAfter[0];

                    // The hands are emptied once the wool is stored. If all 16 are active, the
                    // count is not changed and the wool stays carried.
                    this.gameObject.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER = string.Empty;
                    // Both hand children get lstItem[6], the same sprite every hand reset in this
                    // class uses.
                    this.gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite =
                        this.gameObject.GetComponent<PlayerController>().lstItem[6];
                    this.gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite =
                        this.gameObject.GetComponent<PlayerController>().lstItem[6];
                    this.gameObject.GetComponent<PlayerController>().KEY_WOOL = "HAVEWOOL";
                    this.gameObject.GetComponent<PlayerController>().haveChauLong = false;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Places a carried "tuilong" bag in the first free one of the same 16 children of
    /// listItems[6], with the lstItem[7] sprite Start also uses, and clears KEY_WOOL.
    /// </summary>
    public void HaveTuiLong()
    {
        if (this.gameObject.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == "tuilong")
        {
            for (int i = 0; i < 16; i++)
            {
                if (!this.gameObject.GetComponent<PlayerController>().listItems[6].transform.GetChild(i).gameObject
                    .activeSelf)
                {
                    this.gameObject.GetComponent<PlayerController>().listItems[6].transform.GetChild(i).gameObject
                        .SetActive(true);
                    this.gameObject.GetComponent<PlayerController>().listItems[6].transform.GetChild(i).gameObject
                        .GetComponent<SpriteRenderer>().sprite =
                        this.gameObject.GetComponent<PlayerController>().lstItem[7];
                    countTuiLong++;
                    PlayerPrefs.SetInt("SOTUI", countTuiLong);
                    PlayerPrefs.Save();
                    this.gameObject.GetComponent<PlayerController>().KEY_WOOL = string.Empty;
                    break;
                }
            }

            // The hands are reset only when ItemManager.idItem is 2, 3, 4, 19, 20 or 21; for any
            // other id the player still carries "tuilong" after the bag is placed. This check runs
            // even when all 16 slots were already full.
            if (ItemManager.idItem == 2 || ItemManager.idItem == 3 || ItemManager.idItem == 4 ||
                ItemManager.idItem == 19 || ItemManager.idItem == 20 || ItemManager.idItem == 21)
            {
                this.gameObject.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER = string.Empty;
                this.gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite =
                    this.gameObject.GetComponent<PlayerController>().lstItem[6];
                this.gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite =
                    this.gameObject.GetComponent<PlayerController>().lstItem[6];
            }
        }
    }

    /// <summary>
    /// Puts carried milk into the first inactive of the first 12 children of listItems[10]. The
    /// count is read back from KEY_SOSUAACTIVE rather than kept in a field, so a saved 1 becomes 2
    /// and the next Awake restores children 0 and 1.
    /// </summary>
    public void HaveMilkinFollow()
    {
        if (this.gameObject.GetComponent<PlayerController>().haveMilk)
        {
            for (int i = 0; i < 12; i++)
            {
                if (!this.gameObject.GetComponent<PlayerController>().listItems[10].gameObject.transform.GetChild(i)
                    .gameObject.activeSelf)
                {
                    this.gameObject.GetComponent<PlayerController>().listItems[10].gameObject.transform.GetChild(i)
                        .gameObject.SetActive(true);
                    var soSua = PlayerPrefs.GetInt("KEY_SOSUAACTIVE");
                    PlayerPrefs.SetInt("KEY_SOSUAACTIVE", ++soSua);
                    PlayerPrefs.Save();

                    this.gameObject.GetComponent<PlayerController>().haveMilk = false;
                    this.gameObject.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER = string.Empty;
                    // PlayerController sits on this same GameObject, so these are the same hand
                    // children reset in the other methods.
                    this.gameObject.GetComponent<PlayerController>().gameObject.transform.GetChild(0)
                        .gameObject.GetComponent<SpriteRenderer>().sprite =
                        this.gameObject.GetComponent<PlayerController>().lstItem[6];
                    this.gameObject.GetComponent<PlayerController>().gameObject.transform.GetChild(1)
                        .gameObject.GetComponent<SpriteRenderer>().sprite =
                        this.gameObject.GetComponent<PlayerController>().lstItem[6];
                    break;
                }
            }
        }
    }

    /// <summary>
    /// While "GOMAKEWOOL" is carried, runs tutorial step 16 (only when CHECKHD is 0), switches the
    /// animator to item idle, puts lstItem[8] in both hands and hides listItems[12].
    /// </summary>
    public void checkGoMakeWool()
    {
        if (this.gameObject.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == "GOMAKEWOOL")
        {
            HD(PlayerPrefs.GetInt("CHECKHD"),16);
            this.gameObject.GetComponent<Animator>().SetBool("isWalkingNor", false);
            this.gameObject.GetComponent<Animator>().SetBool("Idle_item", true);
            this.gameObject.GetComponent<Animator>().SetBool("Idle_Nor", false);
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite =
                this.gameObject.GetComponent<PlayerController>().lstItem[8];
            this.gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite =
                this.gameObject.GetComponent<PlayerController>().lstItem[8];
            if (this.gameObject.GetComponent<PlayerController>().listItems[12].activeInHierarchy)
            {
                this.gameObject.GetComponent<PlayerController>().listItems[12].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Undoes checkGoMakeWool's hiding of listItems[12] while "GOMAKEWOOL" is still the carried
    /// item.
    /// </summary>
    public void HaveThungDry()
    {
        if (this.gameObject.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == "GOMAKEWOOL")
        {
            if (!this.gameObject.GetComponent<PlayerController>().listItems[12].activeInHierarchy)
            {
                this.gameObject.GetComponent<PlayerController>().listItems[12].SetActive(true);
            }
        }
    }
}
