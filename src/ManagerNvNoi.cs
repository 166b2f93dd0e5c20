/*
 * Pops this object up from zero scale over 0.5 seconds, plays audioClip and holds for timeSound
 * seconds. It then shrinks back over 0.5 seconds and only then shows actionNext and hides popUpNv,
 * so the whole run takes 1 + timeSound seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerNvNoi : MonoBehaviour {

    public GameObject actionNext;
    public GameObject popUpNv;
    public float timeSound;
    public AudioClip audioClip;
	// Use this for initialization
	void Start () {
        StartCoroutine(DelayTime());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator DelayTime()
    {
        // Forcing zero first makes the grow tween start from nothing, whatever scale is set in the
        // scene.
        gameObject.transform.localScale = new Vector3(0,0);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1,1), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
		AudioManager.audioManager.PlaySingle (audioClip,false	);
        yield return new WaitForSeconds(timeSound);
        
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        
        actionNext.SetActive(true);
        popUpNv.SetActive(false);
    }
}
