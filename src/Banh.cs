/*
 * When this object's 2D trigger meets an object tagged "Dia", it glides onto that object, hides
 * its sprite, shows objectActive and spawns a short-lived effect. The check flag then picks the
 * ending: either actionNext appears, or the "ManDen" Animator plays briefly while panel1 is
 * swapped for panel2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Banh : MonoBehaviour
{
    public GameObject objectActive;
    public GameObject actionNext;
    public GameObject effect;
    public GameObject panel1, panel2,banh;
    public bool check;
    void Start()
    {
    }

    void Update()
    {
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Dia")
        {
            // Each new "Dia" contact starts another coroutine; nothing here stops a repeat run.
            StartCoroutine(DelayTime(col));
        }
    }
    IEnumerator DelayTime(Collider2D col)
    {
        if (!check)
        {
            transform.GetComponent<Dragable2>().check2 = false;
            transform.GetComponent<Dragable2>().banTayNext.SetActive(false);
            // The 1-second wait below matches this tween's time, so the sprite hides only after
            // arriving.
            iTween.MoveTo(this.gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            transform.GetComponent<SpriteRenderer>().enabled = false;
            objectActive.SetActive(true);

            GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity);
            Destroy(effectClone, 5);
            yield return new WaitForSeconds(0.5f);
            actionNext.SetActive(true);
        }
        else
        {
            transform.GetComponent<Dragable2>().check2 = false;
            transform.GetComponent<Dragable2>().banTayNext.SetActive(false);
            iTween.MoveTo(this.gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            transform.GetComponent<SpriteRenderer>().enabled = false;
            objectActive.SetActive(true);
            GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity);
            Destroy(effectClone, 5);
            yield return new WaitForSeconds(1f);
            // An active object named "ManDen" must exist, since Find returns null otherwise.
            GameObject.Find("ManDen").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1f);
            panel2.SetActive(true);
            panel1.SetActive(false);
            banh.SetActive(true);
            // Invoke calls InvokeTime by its string name, so renaming that method breaks this call
            // silently.
            Invoke("InvokeTime", 1f);
        }
    }
    public void InvokeTime()
    {
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
    }
}
