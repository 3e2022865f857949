/*
 * Fills a progress bar over timeProcess seconds with a percentage label, then loads Map1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
    public Image processBar;
    public float timeProcess;
    public Text percent;
    void Start() {
        processBar.fillAmount = 0;
    }
    void Update() {
        if (processBar.fillAmount < 1) {
            processBar.fillAmount += ((1 / timeProcess) * Time.deltaTime);
        }
        // Image clamps fillAmount to 1, so an overshooting last step still matches this check.
        if (processBar.fillAmount == 1) {
            Application.LoadLevel("Map1");
        }
        percent.text = (processBar.fillAmount * 100).ToString("f0");
    }
}
