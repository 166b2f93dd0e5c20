/*
 * Fills a UI bar over loaddingTime seconds, then loads NameLoadLevel, increments a static counter
 * and asks for an interstitial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loadding : MonoBehaviour {

    public float loaddingTime;
    public Image loaddingBar;
    public string NameLoadLevel;
    public static int index;
    // Use this for initialization
    void Start () {
        loaddingBar.fillAmount = 0;

    }
	
	// Update is called once per frame
	void Update () {
        if (loaddingBar.fillAmount <= 1)
        {
            // Example: loaddingTime 2 adds 0.5 per second. fillAmount is clamped to 1, so the
            // equality check below is reached.
            loaddingBar.fillAmount += 1.0f / loaddingTime * Time.deltaTime;
        }
        if (loaddingBar.fillAmount == 1)
        {
            index++;
            Application.LoadLevel(NameLoadLevel);
            GameManager.ShowInterStitial();
        }
	}
}
