/*
 * The first tap rotates child 1 to -90 degrees and shows banTayChiRac[0]. Each Rac-tagged object
 * entering the trigger is spun in, shrunk, and dem then advances to show the next entry. After the
 * last entry the bin slides to x 6, the ManDen animator runs for two seconds and actionNext
 * activates. A later tap rotates child 1 back, slides away and also activates actionNext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThungRac : MonoBehaviour {
	
	public GameObject[] banTayChiRac;
	public GameObject actionNext;
	/// <summary>
	/// dem indexes banTayChiRac and counts handled Rac contacts; it stops at the last index.
	/// </summary>
	private int dem;
	public GameObject effect;
	private bool firstTap;
    public AudioClip audioClip;

	/// <summary>
	/// firstTap starts true, so only the first tap opens the lid. Later taps close it and finish
	/// the step.
	/// </summary>
	void Start () {
		firstTap = true;
		dem = 0;
	}
	
	void Update () {
		
	}
	
	void OnMouseDown ()
	{
		AudioManager.audioManager.PlaySingle (audioClip,false);
		if (firstTap == true)
		{
			StartCoroutine(DelayTime());
			firstTap = false;
		}
		else
		{
			StartCoroutine(DelayTime2());			
		}
	}
	
	IEnumerator DelayTime ()
	{
		transform.GetChild(0).gameObject.SetActive (false);
		iTween.RotateTo (transform.GetChild(1).gameObject,iTween.Hash("rotation",new Vector3(0,0,-90), "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		// Shows banTayChiRac[dem] after the 1.5 second wait; banTayChiRac needs at least one
		// element.
		banTayChiRac[dem].SetActive (true);
	}
	
	IEnumerator DelayTime2 ()
	{
		transform.GetChild(0).gameObject.SetActive (false);
		iTween.RotateTo (transform.GetChild(1).gameObject,iTween.Hash("rotation",new Vector3(0,0,0), "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		iTween.MoveTo (this.gameObject, iTween.Hash("position", new Vector3 (6, transform.position.y, 0), "time", .5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		actionNext.SetActive (true);
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "Rac")
		{
			StartCoroutine(DelayTime1(col));
		}
	}
	
	IEnumerator DelayTime1 (Collider2D col)
	{
		GameObject effectClone = Instantiate (effect, transform.position, Quaternion.identity);
		Destroy (effectClone, 5);
		col.gameObject.GetComponent<Dragable2>().check2 = false;		
		// Fixed world positions: the item moves toward (1.99, 0.98), then drops to (1.99, -0.82)
		// while scaling to zero over 1.5 seconds.
		iTween.MoveTo (col.gameObject, iTween.Hash("position", new Vector3(1.99f,0.98f,0), "time", .5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (col.gameObject,iTween.Hash("rotation",new Vector3(0,0,720), "time", .5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(.5f);
		iTween.MoveTo (col.gameObject, iTween.Hash("position", new Vector3(1.99f,-0.82f,0), "time", .5f, "easetype", iTween.EaseType.linear));	
		iTween.ScaleTo(col.gameObject, iTween.Hash("scale", new Vector3(0f,0f,0f), "time", 1.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		// With 3 entries, dem goes from 0 to 1 to 2 on the first two contacts; the third finds dem
		// equal to Length - 1 and runs the ending.
		if (dem < banTayChiRac.Length - 1)
		{
			dem++;
			banTayChiRac[dem].SetActive (true);
		}
		else
		{
			iTween.MoveTo (this.gameObject, iTween.Hash("position", new Vector3 (6, transform.position.y, 0), "time", .5f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("ManDen").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds (2f);
			GameObject.Find ("ManDen").GetComponent<Animator>().enabled = false;
			actionNext.SetActive (true);
		}
	}
}
