/*
 * Runs the farm shop. It counts sheep, milk, bags and wool, shows them in UIController.lstText,
 * and trades them for coins kept in DataManager.soTien and mirrored to PlayerPrefs "SOTIEN". Start
 * finds the player, UI and camera by name, so those objects must exist in the scene. OnMouseDown
 * removes one item for coins (sheep 20, milk 10, bag 15, wool 15); OnMouseSell adds a sheep for 30
 * or a bag for 15. Neither does anything until KEY_DAY is above 1. Counts come from which listed
 * objects are active, except wool, which is only the number the wool round stores.
 */
using System.Collections;
using UnityEngine;
using TextFx;
/// <summary>
/// Shop: selling (OnMouseDown) adds coins and buying (OnMouseSell) spends them, so the method names
/// are swapped; counts are kept in PlayerPrefs.
/// </summary>
public class ShopController : MonoBehaviour
{
    GameObject theplayer;
    GameObject data;
    GameObject ui;
    /// <summary>
    /// Hidden by CloseNotAction half a second after a refused sheep sale.
    /// </summary>
    public GameObject txtNotAction;
    /// <summary>
    /// Text animation played when a sheep sale is refused.
    /// </summary>
    public TextFxUGUI txt2;
    /// <summary>
    /// Text animation played when the bag count reaches 3 in the buy branch.
    /// </summary>
    public TextFxUGUI txtFull;
    int soCuuActive;
    int soSuaActive;
    int soBaoActive;
    int soLenActive;
    /// <summary>
    /// Working counters for the sheep-sale check: active sheep and visible mission markers.
    /// </summary>
    int socuuHT;
    int soMission;
    bool canSellCuu = false;
    void Start()
    {
        // GameObject.Find matches exact names and returns null when nothing matches; the
        // GetComponent calls below would then throw.
        theplayer = GameObject.Find("NhanVat");
        ui = GameObject.Find("UIController");
        data = GameObject.Find("Main Camera");
        checkSheepActive();
        checkMilkActive();
        checkBaoActive();
        checkWoolActive();


        // Text slots: 0 sheep, 1 milk, 2 wool, 3 bags. The wool and bag slots are in the opposite
        // order to the checks above.
        ui.GetComponent<UIController>().lstText[0].text = "" + soCuuActive;
        ui.GetComponent<UIController>().lstText[1].text = "" + soSuaActive;
        ui.GetComponent<UIController>().lstText[3].text = "" + soBaoActive;
        ui.GetComponent<UIController>().lstText[2].text = "" + soLenActive;
    }
    /// <summary>
    /// Counts sheep whose objects are active in the hierarchy and saves the total, so the saved key
    /// follows the scene.
    /// </summary>
    public void checkSheepActive()
    {
        soCuuActive = 0;
        foreach (GameObject tmp in theplayer.GetComponent<PlayerController>().listCuu)
        {
            if (tmp.activeInHierarchy == true)
            {
                soCuuActive++;
            }
        }
        PlayerPrefs.SetInt("KEY_SOCUUACTIVE", soCuuActive);
        PlayerPrefs.Save();
    }
    public void checkMilkActive()
    {
        soSuaActive = 0;
        foreach (GameObject tmp in theplayer.GetComponent<StarManager>().listMilk)
        {
            if (tmp.activeInHierarchy == true)
            {
                soSuaActive++;
            }
        }
        PlayerPrefs.SetInt("KEY_SOSUAACTIVE", soSuaActive);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Unlike the sheep and milk checks, this does not save; in this class KEY_SOBAOACTIVE is written
    /// only in the trade branches.
    /// </summary>
    public void checkBaoActive()
    {
        soBaoActive = 0;
        foreach (GameObject tmp in theplayer.GetComponent<StarManager>().listBao)
        {
            if (tmp.activeInHierarchy == true)
            {
                soBaoActive++;
            }
        }
    }
    /// <summary>
    /// Wool has no scene objects, so its count is only the saved key, which is 0 when the key is
    /// missing.
    /// </summary>
    public void checkWoolActive()
    {
        soLenActive = 0;
        soLenActive = PlayerPrefs.GetInt("KEY_SOLENACTIVE");
    }
    IEnumerator CloseNotAction()
    {
        yield return new WaitForSeconds(0.5f);
        txtNotAction.SetActive(false);
    }
    /// <summary>
    /// Removes one item and credits coins. KEY_DAY defaults to 0, so the shop stays closed on days
    /// 0 and 1.
    /// </summary>
    public void OnMouseDown(int indexItem)
    {
        int day = PlayerPrefs.GetInt("KEY_DAY");
        if (day > 1)
        {
            switch (indexItem)
            {
                // A sheep sells only when the number of active sheep equals the number of visible
                // lstMission markers. For example, 3 sheep and 2 markers refuse the sale and play
                // txt2.
                case 1:
                    socuuHT = 0;
                    soMission = 0;
                    foreach (GameObject tmp in theplayer.GetComponent<PlayerController>().listCuu)
                    {
                        if (tmp.activeInHierarchy == true)
                        {
                            socuuHT++;
                        }
                    }
                    for (int i = 0; i < ui.GetComponent<UIController>().lstMission.Length; i++)
                    {
                        if (ui.GetComponent<UIController>().lstMission[i].gameObject.activeInHierarchy==true)
                        {
                            soMission++;
                        }
                    }
                    if (socuuHT == soMission)
                    {
                        canSellCuu = true;
                        socuuHT = 0;
                        soMission = 0;
                    }
                    else
                    {
                        canSellCuu = false;
                    }
                    
                    // Refreshes and saves the sheep count before one sheep is removed.
                    checkSheepActive();
                    if (canSellCuu==true)
                    {
                        // Only the first active sheep is removed. The switch expects listCuu slots
                        // 0 to 5 to hold CuuController through Cuu6Controller in that order; a
                        // higher index hides the sheep but leaves its mission marker.
                        for (int i = 0; i < theplayer.GetComponent<PlayerController>().listCuu.Length; i++)
                        {
                            if (theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.activeInHierarchy == true)
                            {
                                theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.SetActive(false);
                                switch (i)
                                {
                                    case 0:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<CuuController>().mission.SetActive(false);
                                        break;
                                    case 1:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<Cuu2Controller>().mission.SetActive(false);
                                        break;
                                    case 2:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<Cuu3Controller>().mission.SetActive(false);
                                        break;
                                    case 3:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<Cuu4Controller>().mission.SetActive(false);
                                        break;
                                    case 4:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<Cuu5Controller>().mission.SetActive(false);
                                        break;
                                    case 5:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<Cuu6Controller>().mission.SetActive(false);
                                        break;
                                }
                                soCuuActive--;
                                PlayerPrefs.SetInt("KEY_SOCUUACTIVE", soCuuActive);
                                PlayerPrefs.Save();
                                // Credits 20 coins, for example 100 to 120; the total is saved to
                                // SOTIEN and shown from that saved value.
                                data.GetComponent<DataManager>().soTien = data.GetComponent<DataManager>().soTien + 20;
                                ui.GetComponent<UIController>().lstText[0].text = "" + soCuuActive;
                                PlayerPrefs.SetInt("SOTIEN", data.GetComponent<DataManager>().soTien);
                                PlayerPrefs.Save();
                                data.GetComponent<DataManager>().txt_money.text = "" + PlayerPrefs.GetInt("SOTIEN");
                                break;
                            }
                        }
                    }
                    else
                    {
                        txt2.AnimationManager.ResetAnimation();
                        txt2.AnimationManager.PlayAnimation();
                        StartCoroutine(CloseNotAction());
                    }
                    break;
                case 2:
                    // Recounted from the scene first, as the bags are; zero bottles means no sale.
                    checkMilkActive();
                    if (soSuaActive > 0)
                    {

                        // Hides the first active milk object; the count drops by one to match.
                        for (int i = 0; i < theplayer.GetComponent<StarManager>().listMilk.Length; i++)
                        {
                            if (theplayer.GetComponent<StarManager>().listMilk[i].gameObject.activeInHierarchy == true)
                            {
                                theplayer.GetComponent<StarManager>().listMilk[i].gameObject.SetActive(false);
                                break;
                            }
                        }
                        soSuaActive--;
                        PlayerPrefs.SetInt("KEY_SOSUAACTIVE", soSuaActive);
                        PlayerPrefs.Save();
                        print(PlayerPrefs.GetInt("KEY_SOCUUACTIVE"));
                        ui.GetComponent<UIController>().lstText[1].text = "" + soSuaActive;
                        data.GetComponent<DataManager>().soTien = data.GetComponent<DataManager>().soTien + 10;
                        PlayerPrefs.SetInt("SOTIEN", data.GetComponent<DataManager>().soTien);
                        PlayerPrefs.Save();
                        print(data.GetComponent<DataManager>().soTien);
                        data.GetComponent<DataManager>().txt_money.text = "" + PlayerPrefs.GetInt("SOTIEN");
                    }
                    break;
                case 3:
                    checkBaoActive();
                    // Bags sell only when 1 to 3 are active; 0, or more than 3, leaves everything
                    // unchanged.
                    if (soBaoActive <= 3 && soBaoActive > 0)
                    {

                        for (int i = 0; i < theplayer.GetComponent<StarManager>().listBao.Length; i++)
                        {
                            if (theplayer.GetComponent<StarManager>().listBao[i].gameObject.activeInHierarchy == true)
                            {
                                theplayer.GetComponent<StarManager>().listBao[i].gameObject.SetActive(false);
                                break;
                            }
                        }
                        soBaoActive--;
                        PlayerPrefs.SetInt("KEY_SOBAOACTIVE", soBaoActive);
                        PlayerPrefs.Save();

                        data.GetComponent<DataManager>().soTien = data.GetComponent<DataManager>().soTien + 15;
                        ui.GetComponent<UIController>().lstText[3].text = "" + soBaoActive;
                        PlayerPrefs.SetInt("SOTIEN", data.GetComponent<DataManager>().soTien);
                        PlayerPrefs.Save();
                        data.GetComponent<DataManager>().txt_money.text = "" + PlayerPrefs.GetInt("SOTIEN");
                    }
                    break;
                case 4:
                    // Wool is sold straight from the saved count; no scene object is hidden. A
                    // count of 0 sells nothing.
                    soLenActive = PlayerPrefs.GetInt("KEY_SOLENACTIVE");
                    if (soLenActive > 0)
                    {
                        soLenActive--;
                        PlayerPrefs.SetInt("KEY_SOLENACTIVE", soLenActive);
                        PlayerPrefs.Save();

                        data.GetComponent<DataManager>().soTien = data.GetComponent<DataManager>().soTien + 15;
                        ui.GetComponent<UIController>().lstText[2].text = "" + soLenActive;
                        PlayerPrefs.SetInt("SOTIEN", data.GetComponent<DataManager>().soTien);
                        PlayerPrefs.Save();
                        data.GetComponent<DataManager>().txt_money.text = "" + PlayerPrefs.GetInt("SOTIEN");
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Buys an item for coins, with the same KEY_DAY gate as selling.
    /// </summary>
    public void OnMouseSell(int indexItem)
    {
        int day = PlayerPrefs.GetInt("KEY_DAY");
        if (day > 1)
        {
            switch (indexItem)
            {
                case 1:
                    checkSheepActive();
                    // The check uses the saved SOTIEN, but the subtraction uses soTien; every
                    // trade here writes soTien back to SOTIEN at once, which keeps the two equal.
                    int soTien = PlayerPrefs.GetInt("SOTIEN");
                    print(soTien + "so tien");
                    // Needs strictly more than 30 coins, so a balance of exactly 30 is refused
                    // without any message.
                    if (soTien > 30)
                    {
                        for (int i = 0; i < theplayer.GetComponent<PlayerController>().listCuu.Length; i++)
                        {
                            // Activates the first sheep slot that is inactive itself, together
                            // with its mission marker. When all sheep are active, nothing changes
                            // and no coins are taken.
                            if (theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.activeSelf == false)
                            {
                                theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.SetActive(true);
                                switch (i)
                                {
                                    case 0:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<CuuController>().mission.SetActive(true);
                                        break;
                                    case 1:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<Cuu2Controller>().mission.SetActive(true);
                                        break;
                                    case 2:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<Cuu3Controller>().mission.SetActive(true);
                                        break;
                                    case 3:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<Cuu4Controller>().mission.SetActive(true);
                                        break;
                                    case 4:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<Cuu5Controller>().mission.SetActive(true);
                                        break;
                                    case 5:
                                        theplayer.GetComponent<PlayerController>().listCuu[i].gameObject.GetComponent<Cuu6Controller>().mission.SetActive(true);
                                        break;
                                }
                                soCuuActive++;
                                PlayerPrefs.SetInt("KEY_SOCUUACTIVE", soCuuActive);
                                PlayerPrefs.Save();

                                data.GetComponent<DataManager>().soTien = data.GetComponent<DataManager>().soTien - 30;
                                PlayerPrefs.SetInt("SOTIEN", data.GetComponent<DataManager>().soTien);
                                PlayerPrefs.Save();
                                data.GetComponent<DataManager>().txt_money.text = "" + PlayerPrefs.GetInt("SOTIEN");
                                ui.GetComponent<UIController>().lstText[0].text = "" + soCuuActive;
                                ui.GetComponent<UIController>().lstText[6].text = "N";
                                break;
                            }
                        }
                    }

                    break;
                case 3:
                    // The bag count comes from the saved key here, not from the scene. A purchase
                    // needs fewer than 3 bags and more than 15 coins.
                    soBaoActive = PlayerPrefs.GetInt("KEY_SOBAOACTIVE");
                    if (soBaoActive < 3)
                    {
                        if (PlayerPrefs.GetInt("SOTIEN") > 15)
                        {
                            for (int i = 0; i < theplayer.GetComponent<StarManager>().listBao.Length; i++)
                            {
                                if (theplayer.GetComponent<StarManager>().listBao[i].gameObject.activeSelf == false)
                                {
                                    theplayer.GetComponent<StarManager>().listBao[i].gameObject.SetActive(true);
                                    soBaoActive++;
                                    PlayerPrefs.SetInt("KEY_SOBAOACTIVE", soBaoActive);
                                    PlayerPrefs.Save();
                                    ui.GetComponent<UIController>().lstText[3].text = "" + soBaoActive;
                                    data.GetComponent<DataManager>().soTien = data.GetComponent<DataManager>().soTien - 15;
                                    PlayerPrefs.SetInt("SOTIEN", data.GetComponent<DataManager>().soTien);
                                    PlayerPrefs.Save();
                                    data.GetComponent<DataManager>().txt_money.text = "" + PlayerPrefs.GetInt("SOTIEN");
                                    break;
                                }
                            }
                        }
                    }
                    // Plays txtFull whenever the count is exactly 3, including right after buying
                    // the third bag, for example 2 to 3.
                    if (soBaoActive == 3)
                    {
                        txtFull.AnimationManager.ResetAnimation();
                        txtFull.AnimationManager.PlayAnimation();
                    }
                    break;
                // Milk has no buy branch, and index 4 matches no case, so both do nothing.
                case 2:                    
                    
                    break;
            }
        }
    }
}
