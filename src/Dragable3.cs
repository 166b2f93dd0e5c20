/*
 * A drag-and-return where the item follows the pointer in OnMouseDrag and tweens back to posStart
 * on release. A press shows banTayNext and hides currentBanTay. Release hides banTayNext, and
 * DelayTime brings currentBanTay back after the return. The returning flag carries the home spot
 * across a press made mid-return, and MoveStart snaps the item straight to posStart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dragable3 : MonoBehaviour
{
    public bool check;
    float distance = 10;
    Vector3 posStart;
    /// <summary>
    /// Set on release and cleared by DelayTime 0.5 s later.
    /// </summary>
    bool returning;
    public GameObject banTayNext,currentBanTay;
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
    }


    private void OnMouseDown()
    {
        if (check2)
        {
            if (audioClip != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip, false);
            }

            check = true;
            // A press during the return keeps the spot the item was heading back to.
            if (!returning)
            {
                posStart = transform.position;
            }
            // banTayNext is used without a null check here and on release, unlike currentBanTay.
            banTayNext.SetActive(true);
            if (currentBanTay != null)
            {
                currentBanTay.gameObject.SetActive(false);
            }
        }

    }

    private void OnMouseDrag()
    {
        if (check2)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 pos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = pos;
            // This script never hides child 0 itself, so Update turns the collider off only if
            // something else hides that child.
            transform.GetComponent<CircleCollider2D>().enabled = true;
        }

    }

    private void OnMouseUp()
    {
        if (check2)
        {
            if (audioClip1 != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip1, false);
            }

            check = false;
            returning = true;
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime());
            banTayNext.SetActive(false);
        }
    }

    /// <summary>
    /// currentBanTay comes back only after the 0.5 s return tween, and not while the item is held
    /// again.
    /// </summary>
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        returning = false;
        if (currentBanTay != null && !check)
        {
            currentBanTay.gameObject.SetActive(true);
        }
    }

    public void MoveStart()
    {
        // A time of 0 makes the tween jump to posStart at once; before any press, posStart is the
        // zero vector.
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0f, "easetype", iTween.EaseType.linear));
    }
}
