/*
 * Shakes this object's scale every 2 seconds. soundGO plays the sheep sound only when sound is on
 * and the object is named "logo".
 */
using UnityEngine;
using DG.Tweening;

public class ShakeScaleButton : MonoBehaviour {
    AudioSource audio1;
    AudioClip auclip1;
    int soundState;
    public GameObject audioSound;
    void Awake()
    {
        audio1 = audioSound.GetComponent<AudioSource>();
        audio1.Stop();
        // A missing sound key counts as 1 (on). The value is read once, so changes made later are
        // not seen.
        soundState = PlayerPrefs.GetInt(Constains.KEY_SOUND, 1);
    }

    void Start()
    {
        InvokeRepeating("Shake", 2f, 2f);

    }
    public void Shake()
    {
        // Duration 0.8 s, strength 0.3, vibrato 5, randomness 90; at 0.8 s each shake ends before
        // the next 2 s call.
        transform.DOShakeScale(.8f, .3f, 5, 90);
    }
    public void soundGO()
    {
        if (soundState == 1)
        {
            if (gameObject.name == "logo")
            {
                auclip1 = (AudioClip)Resources.Load("Sound/sheep");
                audio1.clip = auclip1;
                audio1.DOKill();

                audio1.Play();
            }
        }
    }
}
