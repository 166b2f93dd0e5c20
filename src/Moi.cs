/*
 * On contact with a Moi-tagged trigger, glides onto the target, plays an effect and starts the
 * ManDen animator. It then swaps group1 for group2 and activates actionNext. InvokeTime stops the
 * animator one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Moi : MonoBehaviour {
	
	public GameObject effect, group1, group2, actionNext;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "Moi")
		{
			StartCoroutine(DelayTime(col));
		}
	}
	
	IEnumerator DelayTime (Collider2D col)
	{
		transform.GetComponent<Dragable2>().check2 = false;
		transform.GetComponent<Dragable2>().banTayNext.SetActive(false);
		iTween.MoveTo (this.gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1, "easetype", iTween.EaseType.linear));	
		yield return new WaitForSeconds (1f);
		GameObject effectClone = Instantiate (effect, transform.position, Quaternion.identity);
		Destroy (effectClone, 5);
		yield return new WaitForSeconds (1f);
		GameObject.Find ("ManDen").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds (1f);
		group2.SetActive (true);
		actionNext.SetActive (true);
		group1.SetActive (false);
		// Invoke calls InvokeTime by name, so renaming that method without updating this string
		// leaves the animator running.
		Invoke ("InvokeTime", 1f);
	}
	
	public void InvokeTime ()
	{
		GameObject.Find ("ManDen").GetComponent<Animator>().enabled = false;
	}
}
