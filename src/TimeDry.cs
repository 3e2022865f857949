/*
 * Each frame adds 0.0005 to the second child image's fill, so it is full after 2000 frames; then
 * the player is flagged harvested and HD runs with the saved CHECKHD and 14.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeDry : MonoBehaviour
{
    public GameObject nhanvat;
    // Use this for initialization
    void Start()
    {

        Image[] imgs = this.gameObject.GetComponentsInChildren<Image>();
        imgs[1].fillAmount = 0;
    }

    // Update is called once per frame
    void Update()
    {

        Image[] imgs = this.gameObject.GetComponentsInChildren<Image>();
        imgs[1].fillAmount += 0.0005f;

        // fillAmount clamps at 1, so exact equality is reached.
        if (imgs[1].fillAmount == 1)
        {
            nhanvat.GetComponent<PlayerController>().KEY_WOOL = "THUHOACHOK";
            nhanvat.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 14);
        }


    }
}
