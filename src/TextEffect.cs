using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Typewriter effect: reveals the text placed on the component one character at a time.
/// </summary>
public class TextEffect : MonoBehaviour {

    Text txt;

    string story;
    // Use this for initialization
     void Awake()
    {
        //GetComponent Text on Gameobject this script is attached to
        txt = GetComponent<Text>();
        // The text is captured in Awake, before others' Start, and cleared so it appears only
        // through the coroutine.
        story = txt.text;
        txt.text = "";
        StartCoroutine("PlayText");
    }
	
    IEnumerator PlayText()
    {
        foreach (char c in story)
        {
            txt.text += c;

            // 0.2 s per character, so 50 characters take about 10 s.
            yield return new WaitForSeconds(.2f);
        }
    }
}
