/*
 * On contact with a LongDen-tagged trigger, glides this object over half a second to the target's
 * child at index 1 and plays an effect there. The check flag picks the ending: false only
 * activates actionNext. True also runs the ManDen animator for two seconds and hides panel1 after
 * activating actionNext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LongDen : MonoBehaviour {
	
	public GameObject actionNext, effect, panel1;
	public bool check;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "LongDen")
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
			// GetChild(1) requires the target to have at least two children; the position is
			// copied as a Vector3 when the move starts.
			iTween.MoveTo (this.gameObject, iTween.Hash("position", col.gameObject.transform.GetChild(1).position, "time", 0.5f, "easetype", iTween.EaseType.linear));	
			yield return new WaitForSeconds (0.5f);
			GameObject effectClone = Instantiate (effect, transform.position, Quaternion.identity);
			Destroy (effectClone, 5);
			yield return new WaitForSeconds (0.5f);
			actionNext.SetActive (true);
			
		}
		else
		{
			transform.GetComponent<Dragable2>().check2 = false;
			transform.GetComponent<Dragable2>().banTayNext.SetActive(false);
			iTween.MoveTo (this.gameObject, iTween.Hash("position", col.gameObject.transform.GetChild(1).position, "time", 0.5f, "easetype", iTween.EaseType.linear));	
			yield return new WaitForSeconds (0.5f);
			GameObject effectClone = Instantiate (effect, transform.position, Quaternion.identity);
			Destroy (effectClone, 5);
			yield return new WaitForSeconds (0.5f);
			// GameObject.Find looks up ManDen by name on each call, and only finds it while it is
			// active in the scene.
			GameObject.Find ("ManDen").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds (1f);
			actionNext.SetActive(true);
			panel1.SetActive (false);
			yield return new WaitForSeconds (1f);
			GameObject.Find ("ManDen").GetComponent<Animator>().enabled = false;
		}
	}
}
