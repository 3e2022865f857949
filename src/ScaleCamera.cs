/*
 * Sets the main camera's aspect to 1280/800, which is 1.6, at Start, whatever the screen's real
 * shape.
 */
using UnityEngine;

public class ScaleCamera : MonoBehaviour {
    private float width = 1280.0f;
    private float height = 800.0f;
	// Use this for initialization
	void Start () {
        Camera.main.aspect = width / height;
	}
}
