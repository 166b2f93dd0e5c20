/*
 * Counts taps on these objects with a static counter that all instances share and that Start
 * resets. Each tap shows the first child, turns off the circle collider, plays a sound and
 * increments the counter. From the seventh tap on, DelayTime fades manhHinhDen out, toggles the
 * ManDen animator, and swaps panel1 for panel2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class BongDen : MonoBehaviour {
    public static int dem;
	public GameObject manhHinhDen;
	public AudioClip audioClip;
	

	public GameObject panel1, panel2;



	// Use this for initialization
	void Start ()
	{
        dem = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown ()
	{
		transform.GetChild(0).gameObject.SetActive(true);
        
		GetComponent<CircleCollider2D>().enabled = false;
        AudioManager.audioManager.PlaySingle(audioClip, false);
        
        dem++;
        // The test is >=, so any tap after the seventh would also start the sequence.
        if(dem >= 7)
        {
            StartCoroutine(DelayTime());
        }
    }
	/// <summary>
	/// Timeline from the tap: fade 0–1 s, animator on at 1.5 s, off at 3.5 s, on at 6.5 s, panels
	/// swap at 7.5 s, off at 8.5 s.
	/// </summary>
	IEnumerator DelayTime()
	{
        iTween.ColorTo(manhHinhDen, iTween.Hash("color", new Color(1f, 1f, 1f, 0), "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("ManDen").GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds(2);
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(3);
        GameObject.Find("ManDen").GetComponent<Animator> ().enabled = true;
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
