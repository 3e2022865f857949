using UnityEngine;

public class EffGameObject : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Turns about the z axis at 30 degrees per second regardless of frame rate.
        transform.Rotate(new Vector3(0, 0, Time.deltaTime * 30));
    }
}
