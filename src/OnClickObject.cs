/*
 * Makes this object clickable only while its first child is active. A click plays audioClip, shows
 * actionNext, hides actionNext2 when set and hides that child, which turns the CircleCollider2D
 * off on the next frame so the click cannot repeat.
 */
using UnityEngine;

public class OnClickObject : MonoBehaviour {
    public GameObject actionNext;
	public GameObject actionNext2;
    public AudioClip audioClip;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.GetChild(0).gameObject.activeSelf)
        {
            transform.GetComponent<CircleCollider2D>().enabled = true;
        }
        else
        {
            transform.GetComponent<CircleCollider2D>().enabled = false;

        }
	}

    void OnMouseDown()
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        actionNext.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(false);
		if (actionNext2 != null) {
			actionNext2.SetActive (false);
		}
    }


}
