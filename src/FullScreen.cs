using UnityEngine;

public class FullScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Fixes the view to 1920:1152 (5:3) whatever the screen shape, stretching on other
        // screens.
        GetComponent<Camera>().aspect = (float)1920 / 1152;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
