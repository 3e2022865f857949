/*
 * Holds the star, milk and bag lists used by the player and the shop, plus the static star count
 * that PlayerController raises. Start resets that count to 0, and each Update lights the star slot
 * that matches it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class StarManager : MonoBehaviour {
    public GameObject[] listStar;
    public static int countStar = 0;
    public GameObject pnOk;
    public GameObject[] listStarinPnOK;
    public MusicChange mScriptChangeMusic;
    public SoundChange mScriptChangeSound;
    public GameObject[] listMilk;
    public GameObject[] listBao;
    public GameObject txt_Full;
    // Use this for initialization
    void Start ()
    {
        countStar = 0;


    }
	
	// Update is called once per frame
	void Update () {
        // Only the slot for the current count is turned on. Lower slots stay as earlier frames
        // left them, so a jump from 0 to 2 between frames lights only listStar[1], and a drop
        // hides nothing.
        if (countStar ==1)
        {
            listStar[0].SetActive(true);
        }
        if (countStar == 2)
        {
            listStar[1].SetActive(true);
        }
        if (countStar == 3)
        {
            listStar[2].SetActive(true);
        }

    }

}
