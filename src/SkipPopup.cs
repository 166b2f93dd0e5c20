using UnityEngine;

public class SkipPopup : MonoBehaviour {
    public GameObject popUpNvNoi;
    public GameObject actionNext;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        
    }

	void OnMouseDown()
    {
        // Tapping skips the speaking popup. The next step shows at once and the popup is
        // destroyed.
        AudioManager.audioManager.PlaySingle(null, false);
        actionNext.SetActive(true);
        Destroy(popUpNvNoi);

    }
}
