/*
 * Runs a two-step drag. A BatDuong trigger plays a sound, hands Dragable2 this class's banTayNext
 * and shows the second child. A MayLamKem trigger moves the object to a fixed point, tilts it,
 * shows duong with an effect, then slides this object and batDuong to x = 6 and activates
 * actionNext. Each tag is checked on its own, so the order comes from the player.
 */
using UnityEngine;
using System.Collections;

public class Thia : MonoBehaviour {
	public GameObject banTayNext;
	public GameObject duong;
	public GameObject effect;
	public GameObject batDuong;
	public GameObject actionNext;
    public AudioClip audioDuong;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "BatDuong") {
			StartCoroutine (DelayTime(col));
		}
		if (col.gameObject.tag == "MayLamKem") {
			StartCoroutine (DelayTime1(col));
		}
	}
	IEnumerator DelayTime(Collider2D col)
	{
        AudioManager.audioManager.PlaySingle(audioDuong, false);
        GetComponent<Dragable2> ().banTayNext.SetActive (false);
		// The old hint is hidden first, and from then on Dragable2 holds this class's banTayNext.
		GetComponent<Dragable2> ().banTayNext = banTayNext;
		banTayNext.SetActive (true);
		transform.GetChild(1).gameObject.SetActive (true);
       
		yield return new WaitForSeconds (1);
	}
	IEnumerator DelayTime1(Collider2D col)
	{
		GetComponent<Dragable2> ().banTayNext.SetActive (false);
		GetComponent<Dragable2> ().check2 = false;
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.8f,1.02f), "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f,0f,25), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (1).gameObject.SetActive (false);
		duong.SetActive (true);
		GameObject effectClone = Instantiate (effect, col.gameObject.transform.position, Quaternion.identity);
		Destroy (effectClone, 5);
		iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f,0f,0), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		// Keeps the current y and changes only x, to 6; batDuong is moved the same way.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3 (6.0f, transform.position.y), "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(batDuong, iTween.Hash("position", new Vector3 (6.0f, batDuong.transform.position.y), "time", 1f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds (1);

		actionNext.SetActive (true);
	}
	
}
