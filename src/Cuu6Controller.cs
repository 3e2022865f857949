/*
 * Cycles requests in the same way as the other numbered controllers, publishing the current item
 * through the static KEY_ITEM6 and checkDEm, which every Cuu6Controller instance shares.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cuu6Controller : MonoBehaviour {
    public Sprite[] lstItemsNeed;
    public static string KEY_ITEM6;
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
        if (bienPhu > 5) {
            bienPhu = 0;
        }
        switch (mangcv[bienPhu]) {
            case 0:
                KEY_ITEM6 = "nuoc";
                break;
            case 1:
                KEY_ITEM6 = "binhrong";
                break;
            case 2:
                KEY_ITEM6 = "binhsua";
                break;
            case 3:
                KEY_ITEM6 = "co";
                break;
            case 4:
                KEY_ITEM6 = "keo";
                break;
            case 5:
                KEY_ITEM6 = "thucan";
                break;
        }
        // checkDEm and the sprite lookup both use the raw code, so lstItemsNeed is ordered like
        // the switch: code 2 gives KEY_ITEM6 binhsua and lstItemsNeed[2].
        checkDEm = mangcv[bienPhu];
        images[3].overrideSprite = lstItemsNeed[mangcv[bienPhu]];
        // The incremented cursor is what gets stored, so after showing mangcv[0] the key holds 1.
        bienPhu++;
        PlayerPrefs.SetInt("valueMissionCuu6", bienPhu);
        PlayerPrefs.Save();
    }
}
