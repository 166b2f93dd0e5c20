/*
 * Reacts to a DongDau-tagged trigger contact with a timed sequence. It clears check2 and hides
 * banTayNext on the attached Dragable2, glides onto the target and reveals the target's sprite
 * with an effect. It then slides to (-6, -6) and swaps group1 for group2 while the ManDen animator
 * runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DongDau : MonoBehaviour {
	
	public GameObject effect, actionNext,group1,group2;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "DongDau")
		{
			StartCoroutine(DelayTime(col));
		}
	}
	
	IEnumerator DelayTime (Collider2D col)
	{
		transform.GetComponent<Dragable2>().check2 = false;
		transform.GetComponent<Dragable2>().banTayNext.SetActive(false);
		// The one-second waits after each iTween move match its time of 1, so each step begins
		// when the motion ends.
		iTween.MoveTo (this.gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1, "easetype", iTween.EaseType.linear));	
		yield return new WaitForSeconds (1f);
		col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		GameObject effectClone = Instantiate (effect, transform.position, Quaternion.identity);
		Destroy (effectClone, 5);
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (this.gameObject, iTween.Hash("position", new Vector3 (-6, -6, 0), "time", 1, "easetype", iTween.EaseType.linear));	
		yield return new WaitForSeconds (1f);
		GameObject.Find ("ManDen").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds (1f);
		group2.SetActive (true);
		group1.SetActive (false);
		yield return new WaitForSeconds (1f);
		GameObject.Find ("ManDen").GetComponent<Animator>().enabled = false;
	}
}
