/*
 * When this draggable object enters a trigger tagged May, it clears its Dragable2 check2 flag and
 * hides that component's banTayNext. It then tweens itself onto the trigger object while shrinking
 * to zero scale, and spawns an effect that is destroyed after 5 s. With check false the sequence
 * ends by activating actionNext. With check true it also runs the ManDen animator, shows keo and
 * swaps panel1 for panel2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DongXu : MonoBehaviour
{
    public GameObject effect;
    public GameObject actionNext;
    public GameObject panel1;
    public GameObject panel2;
    public GameObject keo;
    /// <summary>
    /// Selects the branch in DelayTime; it is read only when the coroutine starts.
    /// </summary>
    public bool check;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Each entry into a May trigger starts a separate coroutine, and nothing here blocks a
        // repeat entry.
        if (col.gameObject.tag == "May")
        {
            StartCoroutine(DelayTime(col));
        }
    }
    IEnumerator DelayTime(Collider2D col)
    {
        if (check == false)
        {
            GetComponent<Dragable2>().check2 = false;
            GetComponent<Dragable2>().banTayNext.SetActive(false);
            // The move ends at 0.7 s and the shrink at 1 s, so at the 1 s wait the effect spawns
            // where the object arrived, at the trigger's position.
            iTween.MoveTo(gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 0.7f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            GameObject effectClone = Instantiate(effect, this.transform.position, Quaternion.identity);
            Destroy(effectClone, 5);
            yield return new WaitForSeconds(1f);
            actionNext.SetActive(true);
        }
        else
        {
            GetComponent<Dragable2>().check2 = false;
            GetComponent<Dragable2>().banTayNext.SetActive(false);
            iTween.MoveTo(gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 0.7f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            GameObject effectClone = Instantiate(effect, this.transform.position, Quaternion.identity);
            Destroy(effectClone, 5);
            yield return new WaitForSeconds(1);
            // Timeline in this branch: effect at 1 s, animator on at 2 s, actionNext, panels and
            // keo at 3 s, animator off at 4 s via InvokeTime.
            GameObject.Find("ManDen").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1f);
            actionNext.SetActive(true);
            panel2.SetActive(true);
            keo.SetActive(true);
            panel1.SetActive(false);
            Invoke("InvokeTime", 1);
        }
    }
    public void InvokeTime()
    {
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
    }
}
