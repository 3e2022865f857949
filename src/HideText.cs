/*
 * Half a second after starting, hides the assigned Text by disabling it; Invoke finds Close by its
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideText : MonoBehaviour {
    public Text txt;
    // Use this for initialization
    void Start() {
        Invoke("Close",.5f);
    }
    private void Close() {
        if (txt.enabled == true) {
            txt.enabled = false;
        }
    }
}
