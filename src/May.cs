using UnityEngine;
using System.Collections;


public class May : MonoBehaviour
{
    public GameObject hinhTraiTim;
    public GameObject groupTraiTim;
    public AudioClip audioClip;
    public static int dem;
    bool flown;

    // Use this for initialization
    void Start()
    {
        // dem is static and shared, and every May's Start resets it to 0.
        dem = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        // The childCount check keeps repeat taps from calling GetChild(0) on an object with no
        // children.
        if (transform.childCount != 0)
        {
            Destroy(transform.GetChild(0).gameObject);
        }
        // Only the first tap starts the flight, so each object is counted once.
        if (!flown)
        {
            flown = true;
            StartCoroutine(DelayTime());
        }
    }
    IEnumerator DelayTime()
    {
        // The int overload of Random.Range excludes its max, so x lies in -6..5 and y in 4..5.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(Random.Range(-6, 6), Random.Range(4, 6), 0), "time", 2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2);
        // Counted after the 2 s flight. The fourth completed flight shows hinhTraiTim, then
        // groupTraiTim 1 s later.
        dem++;
        if (dem >= 4)
        {
            hinhTraiTim.SetActive(true);
            yield return new WaitForSeconds(1);
            groupTraiTim.SetActive(true);
        }
    }

}
