/*
 * Wraps an AudioSource. PlayAudio plays it only when the saved sound setting, which defaults to 1,
 * is 1; StopAudio always stops it.
 */
using UnityEngine;

public class SoundChange : MonoBehaviour
{
    public AudioSource audio;

    public void StopAudio()
    {
        audio.Stop();
    }
    public void PlayAudio()
    {
        int soundState = PlayerPrefs.GetInt(Constains.KEY_SOUND, 1);
        if (soundState == 1)
        {
            audio.Play();
        }
        
    }
}
