/*
 * Pulses each listed object in turn, forever: it scales the object to 0.8 and back twice with
 * iTween, then moves on to the next one.
 */
using UnityEngine;
using System.Collections;

public class ItemScale : MonoBehaviour {
    public GameObject[] listItemScale;
    bool check;
	// Use this for initialization
	void Start () {
        StartCoroutine(DelayTime());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator DelayTime()
    {

        while(true)
        {
            // Each 0.5 s wait matches the tween time, so the tweens never overlap. One object
            // takes 2.5 s, so three objects make a 7.5 s cycle. The two-argument Vector3 sets z to
            // 0.
            for (int i=0; i < listItemScale.Length; i++) { 
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(0.8f, 0.8f), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(0.8f, 0.8f), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(1.0f);
            }
        }

    }
}
