/*
 * On contact with a Tem-tagged trigger, clears check2 and hides banTayNext on the attached
 * Dragable2, then glides onto the target over one second. It then plays an effect there and
 * activates actionNext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tem : MonoBehaviour {
	
	public GameObject actionNext, effect;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "Tem")
		{
			StartCoroutine(DelayTime(col));
		}
	}
	
	IEnumerator DelayTime (Collider2D col)
	{
		transform.GetComponent<Dragable2>().check2 = false;
		transform.GetComponent<Dragable2>().banTayNext.SetActive(false);
		// The target position is copied as a Vector3 when the tween starts, so later moves of the
		// target are not followed.
		iTween.MoveTo (this.gameObject, iTween.Hash("position", col.gameObject.transform.position, "time", 1, "easetype", iTween.EaseType.linear));	
		yield return new WaitForSeconds (1f);
		GameObject effectClone = Instantiate (effect, transform.position, Quaternion.identity);
		Destroy (effectClone, 5);
		actionNext.SetActive (true);
	}
}
