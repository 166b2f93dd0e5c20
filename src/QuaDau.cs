/*
 * On contact with a GioDau-tagged trigger, glides onto the target over one second, hides this
 * sprite and plays an effect at the target. The check flag picks the ending: false activates
 * actionNext at once. True runs the ManDen animator, then shows panel2 and diaDau and hides
 * panel1, and InvokeTime stops the animator one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuaDau : MonoBehaviour {
	
	public GameObject actionNext, effect;
	public bool check;
	public GameObject panel1, panel2, diaDau;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "GioDau")
		{
			StartCoroutine(DelayTime(col));
		}
	}
	
	IEnumerator DelayTime (Collider2D col)
	{
		if (check == false)
		{
			transform.GetComponent<Dragable2>().check2 = false;
			transform.GetComponent<Dragable2>().banTayNext.SetActive(false);
			iTween.MoveTo (this.gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1, "easetype", iTween.EaseType.linear));	
			yield return new WaitForSeconds (1f);
			// The sprite is hidden rather than the object, so this component and its running
			// coroutine keep going.
			transform.GetComponent<SpriteRenderer>().enabled = false;
			actionNext.SetActive (true);
			GameObject effectClone = Instantiate (effect, col.gameObject.transform.position, Quaternion.identity);
			Destroy (effectClone, 5);
			
		}
		else
		{
			transform.GetComponent<Dragable2>().check2 = false;
			transform.GetComponent<Dragable2>().banTayNext.SetActive(false);
			iTween.MoveTo (this.gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1, "easetype", iTween.EaseType.linear));	
			yield return new WaitForSeconds (1f);
			transform.GetComponent<SpriteRenderer>().enabled = false;
			GameObject effectClone = Instantiate (effect, col.gameObject.transform.position, Quaternion.identity);
			Destroy (effectClone, 5);
			yield return new WaitForSeconds (1f);
			GameObject.Find ("ManDen").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds (1f);
			panel2.SetActive (true);
			diaDau.SetActive (true);
			panel1.SetActive (false);
			// InvokeTime is called by name through Invoke, so this string must match the method.
			Invoke ("InvokeTime", 1f);
		}
	}
	
	public void InvokeTime ()
	{
		GameObject.Find ("ManDen").GetComponent<Animator>().enabled = false;
	}
}
