/*
 * Waits time seconds after Start, then turns the ManDen animator on. One second later it replaces
 * group2 with group3 and shows step1, and InvokeTime turns the animator off one second after that.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Group3 : MonoBehaviour {
	public GameObject group2;
	public GameObject group3;
	public GameObject step1;
	public float time;

	// Use this for initialization
	void Start () {
		StartCoroutine(DelayTime());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(time);
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1);
        group3.SetActive(true);
        group2.SetActive(false);
        step1.SetActive(true);
        Invoke("InvokeTime", 1);
    }
    public void InvokeTime()
    {
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
    }
}
