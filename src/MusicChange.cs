/*
 * Starts or stops the background AudioSource from the saved music setting, which defaults to on.
 */
using UnityEngine;

public class MusicChange : MonoBehaviour {
    public AudioSource audio;
    // Use this for initialization
    void Start() {
        int soundstate = PlayerPrefs.GetInt(Constains.KEY_MUSIC, 1);
        if (soundstate == 0) {
            audio.Stop();
        }
        else {
            audio.Play();
        }
    }
    public void StopAudio() {
        audio.Stop();
    }
    public void PlayAudio() {
        // Only a stored 1 resumes play here, while Start plays for any non-zero value.
        int soundstate = PlayerPrefs.GetInt(Constains.KEY_MUSIC, 1);
        if (soundstate == 1) {
            audio.Play();
        }
    }


}
