/*
 * Runs the same request cycle as the other numbered controllers, but publishes the request through
 * the static KEY_ITEM4 and checkDEm and saves its cursor under valueMissionCuu4; Start shows the
 * first request and logs the chosen key.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cuu4Controller : MonoBehaviour {
    public Sprite[] lstItemsNeed;
    public static string KEY_ITEM4;
    public GameObject mission;
    public static int checkDEm;
    public int[] mangcv;
    private int bienPhu;
    public GameObject txtSleep;

    // Use this for initialization
    void Start() {
        RandomShowMission();
        print(KEY_ITEM4 + " a");
    }

    public void RandomShowMission() {
        mission.SetActive(true);
        // The mission object is activated before its Images are collected because
        // GetComponentsInChildren skips inactive objects; the fourth Image found receives the
        // requested item's sprite.
        Image[] images = mission.GetComponentsInChildren<Image>();
        if (bienPhu > 5) {
            bienPhu = 0;
        }
        switch (mangcv[bienPhu]) {
            case 0:
                KEY_ITEM4 = "nuoc";
                break;
            case 1:
                KEY_ITEM4 = "binhrong";
                break;
            case 2:
                KEY_ITEM4 = "binhsua";
                break;
            case 3:
                KEY_ITEM4 = "co";
                break;
            case 4:
                KEY_ITEM4 = "keo";
                break;
            case 5:
                KEY_ITEM4 = "thucan";
                break;
        }
        checkDEm = mangcv[bienPhu];
        images[3].overrideSprite = lstItemsNeed[mangcv[bienPhu]];
        bienPhu++;
        PlayerPrefs.SetInt("valueMissionCuu4", bienPhu);
        PlayerPrefs.Save();
    }
}
