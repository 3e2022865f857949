/*
 * Drives the first request cycle: Start resets the cursor and the checkGomap2 flag, then
 * RandomShowMission maps the next mangcv code to the static KEY_ITEM, stores the code in checkDEm,
 * shows the matching sprite on the mission object and saves the advanced cursor under
 * valueMissionCuu1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Cycles the first sheep's requests; unlike the numbered controllers, checkDEm is per instance
/// here; KEY_ITEM is static.
/// </summary>
public class CuuController : MonoBehaviour {
    public Sprite[] lstItemsNeed;
    public static string KEY_ITEM;
    public static string KEY_ITEM2;
    public static string KEY_ITEM3;
    public GameObject mission;
    public int checkDEm;
    public int[] mangcv;
    public int bienPhu;
    public Sprite[] changeLongCuu;
    public GameObject txtSleep;
    public static bool checkGomap2;
    private List<int> lstdem = new List<int>();
    void Awake() {
    }
    // Use this for initialization
    void Start() {
        // bienPhu is public and can be set in the Inspector; this reset makes every scene start
        // begin with mangcv[0].
        bienPhu = 0;
        checkGomap2 = false;
        RandomShowMission();

    }
    public void RandomShowMission() {
        mission.SetActive(true);
        Image[] images = mission.GetComponentsInChildren<Image>();
        // The wrap happens before the read, so indices 0..5 are used and mangcv needs six entries.
        if (bienPhu > 5) {
            bienPhu = 0;
        }
        switch (mangcv[bienPhu]) {
            case 0:
                KEY_ITEM = "nuoc";
                break;
            case 1:
                KEY_ITEM = "binhrong";
                break;
            case 2:
                KEY_ITEM = "binhsua";
                break;
            case 3:
                KEY_ITEM = "co";
                break;
            case 4:
                KEY_ITEM = "keo";
                break;
            case 5:
                KEY_ITEM = "thucan";
                break;
        }
        checkDEm = mangcv[bienPhu];
        images[3].overrideSprite = lstItemsNeed[mangcv[bienPhu]];

        bienPhu++;
        PlayerPrefs.SetInt("valueMissionCuu1", bienPhu);
        PlayerPrefs.Save();

    }

}
