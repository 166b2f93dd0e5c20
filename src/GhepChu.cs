/*
 * On contact with a Chu-tagged trigger, hides this sprite and shows the target's sprite with an
 * effect at the target's position. Half a second later it activates actionNext and, if assigned,
 * btnTakePhoto.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GhepChu : MonoBehaviour {
	
	public GameObject actionNext, effect, btnTakePhoto;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "Chu")
		{
			StartCoroutine(DelayTime1(col));
		}
	}
	
	IEnumerator DelayTime1 (Collider2D col)
	{
		transform.GetComponent<Dragable2>().check2 = false;
		transform.GetComponent<SpriteRenderer>().enabled = false;
		transform.GetComponent<Dragable2>().banTayNext.SetActive(false);
		col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		GameObject effectClone = Instantiate (effect, col.gameObject.transform.position, Quaternion.identity);
		Destroy (effectClone, 5);
		yield return new WaitForSeconds (.5f);
		// btnTakePhoto is optional; leaving it unassigned just skips this step.
		if (btnTakePhoto != null)
		{
			btnTakePhoto.SetActive (true);
		}
		actionNext.SetActive(true);
	}
}
