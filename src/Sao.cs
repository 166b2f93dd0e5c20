/*
 * Each draggable piece that enters a Sao-tagged trigger plays a sound, clears its Dragable2 check2
 * flag and hides banTayNext. It hides its own sprite, reveals the target's sprite and spawns an
 * effect there. A static counter shared by all pieces records the hits. The twelfth hit fades
 * hinhTraiTim out, shows hinhtraiTim1 with a second effect, and drives ManDen's animator around
 * the panel1-to-panel2 swap.
 */
using UnityEngine;
using System.Collections;

public class Sao : MonoBehaviour
{
    public GameObject effect;
    public GameObject effect1;
    public GameObject hinhTraiTim;
    public GameObject hinhtraiTim1;

    static int dem;

    public GameObject panel1, panel2;
    public AudioClip audioClip;
    // Use this for initialization
    void Start()
    {
        // Every instance's Start resets the shared count to 0.
        dem = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Sao")
        {
            StartCoroutine(DelayTime(col));
        }
    }

    IEnumerator DelayTime(Collider2D col)
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        GetComponent<Dragable2>().check2 = false;
        GetComponent<Dragable2>().banTayNext.SetActive(false);
        // The dragged piece vanishes and the target's own sprite turns on, so the target seems to
        // take its place; the Sao object needs a SpriteRenderer.
        GetComponent<SpriteRenderer>().enabled = false;
        col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity);
        Destroy(effectClone, 5);
        // Pre-increment gives the new count, so the first hit after Start gets 1. Every entry
        // counts, including a repeat entry by the same piece.
        int hit = ++dem;
        

        yield return new WaitForSeconds(1);
        // Checked after the 1 s wait. dem counts hits across all instances, and only the twelfth
        // hit's own count starts the ending, so it runs once.
        if (hit == 12)
        {
            // Ending timeline after the wait: fade and hinhtraiTim1 at once, second effect at +1
            // s, ManDen on at +4 s, panels at +5 s, ManDen off at +6 s.
            iTween.ColorTo(hinhTraiTim, iTween.Hash("color", new Color(1f, 1f, 1f, 0), "time", 1f, "easetype", iTween.EaseType.linear));
            hinhtraiTim1.SetActive(true);
            yield return new WaitForSeconds(1);
            GameObject effectClone1 = Instantiate(effect1, hinhtraiTim1.transform.position, Quaternion.identity);
            Destroy(effectClone1, 5);
            yield return new WaitForSeconds(3);
            GameObject.Find("ManDen").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1);
            panel2.SetActive(true);
            panel1.SetActive(false);
            yield return new WaitForSeconds(1);
            GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
        }

    }
}
