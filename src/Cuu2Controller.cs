/*
 * Shows a sheep's request on Start, taking requests in mangcv order and saving the position
 * reached under valueMissionCuu2. KEY_ITEM2 and checkDEm are static, so every instance shares the
 * last request picked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Cuu2Controller : MonoBehaviour
{
    public Sprite[] lstItemsNeed;
    public static string KEY_ITEM2;

    public GameObject mission;
    public static int checkDEm;
    public int[] mangcv;
    private int bienPhu;
    public GameObject txtSleep;

    private void Start()
    {
        RandomShowMission();
    }

    public void RandomShowMission()
    {
        // bienPhu always starts at 0, so the saved progress is not restored.
        mission.SetActive(true);
        Image[] imgColor = mission.GetComponentsInChildren<Image>();

        // Wraps after six requests: bienPhu 6 goes back to 0, so mangcv needs at least six
        // entries.
        if (bienPhu > 5)
        {
            bienPhu = 0;
        }

        // A mangcv value outside 0 to 5 leaves KEY_ITEM2 as before, though lstItemsNeed is still
        // indexed with it.
        switch (mangcv[bienPhu])
        {
            case 0:
                KEY_ITEM2 = "nuoc";
                break;
            case 1:
                KEY_ITEM2 = "binhrong";
                break;
            case 2:
                KEY_ITEM2 = "binhsua";
                break;
            case 3:
                KEY_ITEM2 = "co";
                break;
            case 4:
                KEY_ITEM2 = "keo";
                break;
            case 5:
                KEY_ITEM2 = "thucan";
                break;
        }

        checkDEm = mangcv[bienPhu];
        imgColor[3].overrideSprite = lstItemsNeed[mangcv[bienPhu]];
        bienPhu++;
        PlayerPrefs.SetInt("valueMissionCuu2", bienPhu);
        PlayerPrefs.Save();
    }
}
