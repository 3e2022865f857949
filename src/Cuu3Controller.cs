/*
 * Shows a rotating request: each RandomShowMission call activates the mission object, reads the
 * next code from mangcv, publishes it as the static KEY_ITEM3 string and checkDEm, shows the
 * matching sprite and advances the saved cursor.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cuu3Controller : MonoBehaviour {
    public Sprite[] lstItemsNeed;
    public static string KEY_ITEM3;
    public GameObject mission;
    public static int checkDEm;
    public int[] mangcv;
    private int bienPhu;
    public GameObject txtSleep;

    // Use this for initialization
    void Start() {
        RandomShowMission();
    }

    public void RandomShowMission() {
        mission.SetActive(true);
        Image[] images = mission.GetComponentsInChildren<Image>();
        // The cursor wraps only here, so mangcv needs six entries: after index 5 it becomes 6 and
        // the next call reads index 0.
        if (bienPhu > 5) {
            bienPhu = 0;
        }
        switch (mangcv[bienPhu]) {
            case 0:
                KEY_ITEM3 = "nuoc";
                break;
            case 1:
                KEY_ITEM3 = "binhrong";
                break;
            case 2:
                KEY_ITEM3 = "binhsua";
                break;
            case 3:
                KEY_ITEM3 = "co";
                break;
            case 4:
                KEY_ITEM3 = "keo";
                break;
            case 5:
                KEY_ITEM3 = "thucan";
                break;
        }
        checkDEm = mangcv[bienPhu];
        images[3].overrideSprite = lstItemsNeed[mangcv[bienPhu]];
        bienPhu++;
        PlayerPrefs.SetInt("valueMissionCuu3", bienPhu);
        PlayerPrefs.Save();
    }
}
