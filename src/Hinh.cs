/*
 * On entering a trigger tagged Hinh, this draggable object clears its Dragable2 check2 flag, hides
 * banTayNext, stops its own animator and slides over 1 s to the trigger's first child. It then
 * spawns a 5 s effect at the trigger and runs the ManDen animator. Finally it swaps group1 for
 * group2, and InvokeTime stops the animator.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Hinh : MonoBehaviour
{
    public GameObject effect;
    public GameObject group1, group2;
    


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
        if (col.gameObject.tag == "Hinh")
        {
            StartCoroutine(DelayTime(col));
        }
    }
    IEnumerator DelayTime(Collider2D col)
    {
        GetComponent<Dragable2>().check2 = false;
        GetComponent<Dragable2>().banTayNext.SetActive(false);
        // Aims at the first child, not the trigger itself, so the trigger object needs at least
        // one child.
        iTween.MoveTo(gameObject, iTween.Hash("position", col.gameObject.transform.GetChild(0).position, "time", 1f, "easetype", iTween.EaseType.linear));
        GetComponent<Animator>().enabled = false;

        yield return new WaitForSeconds(1f);
        GameObject effectClone = Instantiate(effect, col.gameObject.transform.position, Quaternion.identity);
        Destroy(effectClone, 5);
        yield return new WaitForSeconds(1);
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1f);
        group2.SetActive(true);
        group1.SetActive(false);
        Invoke("InvokeTime", 1);
    }
    public void InvokeTime()
    {
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
    }
}
