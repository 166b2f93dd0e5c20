using UnityEngine;

public class PopUpScale : MonoBehaviour {

	// Use this for initialization
	void Start () {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1,1), "time", 0.5f, "easetype", iTween.EaseType.linear));
        // 1440 degrees is four full turns in 0.5s, spun while the object grows to full size.
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,1440), "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
