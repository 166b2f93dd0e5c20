/*
 * Runs the photo sequence for a chosen id. It plays a sound, turns on the ManDen animator and
 * shows anhSang for one second. It then shows the chosen picture in listAnh and listAnhPanel4
 * while hiding every listObjectDisable entry and namnu. The animator stops and effect is shown;
 * five seconds later the animator runs again, then buttonNext and panel2 appear and panel1 hides.
 */
using UnityEngine;
using System.Collections;

public class OnClickChupAnh : MonoBehaviour
{

    public GameObject[] listObjectDisable;

    public GameObject[] listAnh;
    public GameObject[] listAnhPanel4;

    public GameObject chupAnh;

    public GameObject namnu;

    public GameObject anhSang;

    public GameObject panel1, panel2;
    public AudioClip audioClip;
    public GameObject effect;
    public GameObject buttonNext;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnclickChupAnh(int id)
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        StartCoroutine(DelayTime(id));
    }

    IEnumerator DelayTime(int id)
    {
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = true;
        anhSang.SetActive(true);
        yield return new WaitForSeconds(1);
        anhSang.SetActive(false);
        // The loop runs over listObjectDisable, so a picture appears only if id is below its
        // length; listAnh and listAnhPanel4 need at least id+1 entries.
        for (int a = 0; a < listObjectDisable.Length; a++)
        {
            if (id == a)
            {
                listAnh[id].SetActive(true);
                listAnhPanel4[id].SetActive(true);
            }
            // Runs for every index, including the chosen one.
            listObjectDisable[a].SetActive(false);

        }
        namnu.SetActive(false);
        yield return new WaitForSeconds(1);
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
        effect.SetActive(true);

        yield return new WaitForSeconds(5);
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1);
        buttonNext.SetActive(true);
        panel2.SetActive(true);
        panel1.SetActive(false);
        Invoke("InvokeTime", 1);
    }
    public void InvokeTime()
    {
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
    }
}
