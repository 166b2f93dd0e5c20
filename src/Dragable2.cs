/*
 * A drag-and-return where OnMouseDrag does the following, not Update. A press records the start
 * position, raises the sort order and hides child 0. Dragging moves the object under the pointer,
 * and release tweens it back over 0.5 s, after which DelayTime restores sort order 0 and child 0.
 * With check2 false, the only thing left is that release hides banTayNext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dragable2 : MonoBehaviour
{
    /// <summary>
    /// Private here and set only by the press and release handlers.
    /// </summary>
    bool check;
    float distance = 10;
    Vector3 posStart;
    public GameObject banTayNext;
    public bool check2;
    public AudioClip audioClip, audioClip1;
    // Start is called before the first frame update
    void Start()
    {
        check2 = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (this.transform.GetChild(0).gameObject.activeSelf)
        {
            this.transform.GetComponent<CircleCollider2D>().enabled = true;
        }
        else
        {
            this.transform.GetComponent<CircleCollider2D>().enabled = false;
        }

        // During a hold child 0 is hidden, so the lines above switch the collider off; this
        // switches it back on in the same frame so the release still reaches this object.
        if (check2)
        {
            if (check)
            {
                transform.GetComponent<CircleCollider2D>().enabled = true;
            }
        }
    }


    private void OnMouseDown()
    {
        if (check2)
        {
            this.transform.GetComponent<SpriteRenderer>().sortingOrder = 99;
            AudioManager.audioManager.PlaySingle(audioClip, false);
            check = true;
            posStart = transform.position;
            this.transform.GetChild(0).gameObject.SetActive(false);
            if (banTayNext != null)
            {
                banTayNext.SetActive(true);
            }
        }

    }

    private void OnMouseUp()
    {
        if (check2)
        {
            AudioManager.audioManager.PlaySingle(audioClip1, false);
            check = false;
            // The tween starts from wherever the drag left the object and always takes 0.5 s,
            // whatever the distance.
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime());
            if (banTayNext != null)
            {
                banTayNext.SetActive(false);
            }
        }
        else
        {
            if (banTayNext != null)
            {
                banTayNext.SetActive(false);
            }
        }
    }

    private void OnMouseDrag()
    {
        if (check2)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            // The z of distance (10) is the depth in front of Camera.main at which the pointer is
            // mapped into the world.
            Vector3 pos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = pos;
        }
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
        this.transform.GetChild(0).gameObject.SetActive(true);

    }
}
