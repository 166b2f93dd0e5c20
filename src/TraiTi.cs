/*
 * Tweens the object to a random height and lets a tap hide it. The tap plays audioClip, hides the
 * sprite, collider and first child, and spawns an effect that is destroyed after 5 s. A coroutine
 * shows the first child after 3 s unless the object was already tapped, then turns on anhsang 12 s
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TraiTi : MonoBehaviour
{
    public GameObject effect;
    public GameObject anhsang;
    public AudioClip audioClip;

    // Start is called before the first frame update
    void Start()
    {
        // The int overload of Random.Range excludes its maximum, so the target height is 6 to 9
        // and the time is 30 to 34 s; z becomes 0.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(transform.position.x, Random.Range(6, 10)), "time", Random.Range(30, 35), "easetype", iTween.EaseType.linear));

        StartCoroutine(DelayTime());
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnMouseDown()
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        transform.GetComponent<SpriteRenderer>().enabled = false;
        transform.GetComponent<CircleCollider2D>().enabled = false;
        if (transform.childCount != 0)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }

        GameObject effectClone = Instantiate(effect, this.gameObject.transform.position, Quaternion.identity);
        Destroy(effectClone, 5);
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(3);
        // A balloon already popped by a tap keeps its child hidden.
        if (transform.childCount != 0 && transform.GetComponent<SpriteRenderer>().enabled)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(12);
        // anhsang comes on 15 s after Start, whether or not the object was tapped.
        anhsang.SetActive(true);
    }
}
