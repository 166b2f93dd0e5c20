/*
 * Each click plays a sound, hides this object's sprite and first child, and spawns an effect that
 * is destroyed after 5 s. Half a second later it activates actionNext.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class OnClickBia : MonoBehaviour {
	public GameObject effect;
	public GameObject actionNext;
	public AudioClip audioClip;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The collider stays enabled, so a repeat click replays the sound and effect.
	/// </summary>
	void OnMouseDown()
	{
        AudioManager.audioManager.PlaySingle(audioClip, false);
        StartCoroutine(DelayTime());
	}
	IEnumerator DelayTime()
	{
		this.transform.GetComponent<SpriteRenderer>().enabled = false;
		this.transform.GetChild(0).gameObject.SetActive (false);
		GameObject effectClone = Instantiate (effect,this.transform.position,Quaternion.identity);
		Destroy (effectClone, 5);

		yield return new WaitForSeconds(.5f);
		actionNext.SetActive (true);
	}
    public void InvokeTime()
    {
        GameObject.Find("ManDen").GetComponent<Animator>().enabled = false;
    }
}
