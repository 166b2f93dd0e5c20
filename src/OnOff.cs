/*
 * When clicked, this switch plays a click sound and, after 0.5 s, starts a looping sound. It then
 * hides its first child, shows the on sprite and banhkem, and enables the mayXoay, duong and siro
 * animators. Five seconds later it shows the off sprite, stops only mayXoay and spawns an effect.
 * It then runs the ManDen animator around the panel1-to-panel2 swap.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OnOff : MonoBehaviour
{
    public Sprite on, off;
    public GameObject mayXoay;
    public GameObject banhkem;
    public GameObject siro;
    public GameObject duong;
    public GameObject effect;

    public GameObject panel1, panel2;

    public AudioClip audioClip;
    public AudioClip audioClip1;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        // Each click starts a new sequence; the collider is never disabled.
        StartCoroutine(DelayTime());
    }
    IEnumerator DelayTime()
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        yield return new WaitForSeconds(.5f);
        AudioManager.audioManager.PlaySingleLoop(audioClip1);
        this.transform.GetChild(0).gameObject.SetActive(false);
        //bat may lam kem
        this.transform.GetComponent<SpriteRenderer>().sprite = on;
        banhkem.SetActive(true);
        mayXoay.GetComponent<Animator>().enabled = true;
        //bat anh duong
        duong.GetComponent<Animator>().enabled = true;
        //bat anh siro
        siro.GetComponent<Animator>().enabled = true;
        // Timeline from the click: off sprite and effect at 5.5 s, ManDen on at 6.5 s, panels swap
        // at 7.5 s, ManDen off at 8.5 s.
        yield return new WaitForSeconds(5);
        this.transform.GetComponent<SpriteRenderer>().sprite = off;
        mayXoay.GetComponent<Animator>().enabled = false;
        GameObject effectClone = Instantiate(effect, this.transform.position, Quaternion.identity);
        Destroy(effectClone, 5);
        yield return new WaitForSeconds(1);
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1);
        panel2.SetActive(true);
        panel1.SetActive(false);
        Invoke("InvokeTime", 1);
    }
    public void InvokeTime()
    {
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
    }
}
