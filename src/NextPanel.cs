/*
 * Start runs the ManDen animator for two seconds, then shows panel2 and hides panel1. Because
 * Start runs once, the swap happens once per component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NextPanel : MonoBehaviour {
	
	public GameObject panel1, panel2;
	
	// Use this for initialization
	void Start () {
		StartCoroutine (DelayTime());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator DelayTime ()
	{
		GameObject.Find("ManDen").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds (2f);
		GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
		panel2.SetActive (true);
		panel1.SetActive (false);
	}
}
