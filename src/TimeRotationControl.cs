using UnityEngine;
using UnityEngine.UI;

public class TimeRotationControl : MonoBehaviour {

    public static float timeIncrease;

    // Use this for initialization
    void Start () {

        // Static, so other scripts can change the fill rate. At 0.00025 per frame, filling takes
        // 4000 frames.
        timeIncrease = 0.00025f;
        Image[] imgs = this.gameObject.GetComponentsInChildren<Image>();
        imgs[1].fillAmount = 0;
    }
	
	// Update is called once per frame
	void Update () {

        Image[] imgs = this.gameObject.GetComponentsInChildren<Image>();
        imgs[1].fillAmount += timeIncrease;
		
	}

 
}
