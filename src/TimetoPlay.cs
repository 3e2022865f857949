/*
 * Runs a timer bar that fills by timeIncrease each frame; when full, it shows an ad, opens the
 * lose panel and plays the losing clip if sound is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimetoPlay : MonoBehaviour
{

    public GameObject pnOver;
    private AudioSource audio1;
    private AudioClip auclip1;
    private int soundState;
    public GameObject audioSound;
    public static float timeIncrease;
    public UIController ui;
    public StarManager starManager;

    void Awake()
    {
        this.audio1 = audioSound.GetComponent<AudioSource>();
        this.audio1.Stop();
        // Sound counts as on (1) when no setting has been saved.
        this.soundState = PlayerPrefs.GetInt(Constains.KEY_SOUND, 1);
    }

    // Use this for initialization
    void Start()
    {

        // At this step the bar fills after about 66,667 frames; timeIncrease is public static, so
        // the value set here can be changed from elsewhere.
        timeIncrease = 0.000015f;
        Image[] imgs = this.gameObject.GetComponentsInChildren<Image>();
        imgs[1].fillAmount = 0;
    }

    // Update is called once per frame
    void Update()
    {

        Image[] imgs = this.gameObject.GetComponentsInChildren<Image>();
        imgs[1].fillAmount += timeIncrease;

        // fillAmount is clamped at 1; the open lose panel keeps this branch from running again on
        // every frame.
        if (imgs[1].fillAmount == 1 && !pnOver.activeSelf)
        {
            MyAdvertisement.ShowFullNormal();

            pnOver.SetActive(true);
            if (this.soundState == 1)
            {
                auclip1 = (AudioClip)Resources.Load("Sound/Thua");
                this.audio1.clip = auclip1;
                audio1.Play();
            }
        }

        // A step above 0.5 ends the level at once: the ok panel if any star was earned, else the
        // lose panel, re-checked every frame.
        if (timeIncrease > 0.5)
        {
            if (StarManager.countStar > 0)
            {
                this.starManager.pnOk.SetActive(true);
                MyAdvertisement.ShowFullNormal();
            }
            else
            {
                this.pnOver.SetActive(true);
                MyAdvertisement.ShowFullNormal();

            }
           
        }
    }
}
