/*
 * On contact with a Mom-tagged trigger, glides onto the target. Then, over one second, it rotates
 * and shrinks to zero scale while a sound plays and the Animator on nv gets the An trigger.
 * Afterwards the sound stops, the BinhThuong trigger fires, an effect plays at the target and
 * actionNext activates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuaDau1 : MonoBehaviour {
	
	public GameObject nv,actionNext,effect;
	public  AudioClip audioClip;
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "Mom")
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
		AudioManager.audioManager.PlaySingle (audioClip,true);
		nv.GetComponent<Animator>().SetTrigger("An");
		iTween.ScaleTo (this.gameObject,iTween.Hash("scale",new Vector3(0,0), "time", 1, "easetype", iTween.EaseType.linear));
		// ScaleTo and RotateTo both take one second, matching the wait that follows, so the shrink
		// finishes before the sound is stopped.
		iTween.RotateTo (this.gameObject,iTween.Hash("rotation",new Vector3(0,0,720), "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		AudioManager.audioManager.StopSingle(audioClip);
		nv.GetComponent<Animator>().SetTrigger("BinhThuong");
		yield return new WaitForSeconds (.5f);
		GameObject effectClone = Instantiate (effect, col.gameObject.transform.position, Quaternion.identity);
		Destroy (effectClone, 5);
		yield return new WaitForSeconds (1f);
		actionNext.SetActive (true);
	}
}
