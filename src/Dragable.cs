/*
 * Lets the player pick up a sprite, make it follow the pointer, and on release tween it back to
 * where it was picked up. The collider and Animator are switched on and off with child 0. A press
 * hides child 0 and shows banTayNext, and DelayTime brings child 0 back 0.5 s after release.
 * Setting check2 false from outside sends the item home through MoveBack and disables this
 * component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dragable : MonoBehaviour
{
    /// <summary>
    /// Set by OnMouseDown and cleared by OnMouseUp; while it is set, Update moves the item to the
    /// pointer.
    /// </summary>
    public bool check;
    /// <summary>
    /// Depth in front of Camera.main at which the pointer is mapped into world space.
    /// </summary>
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
            if(this.transform.GetComponent<Animator>()!=null)
            {
                this.transform.GetComponent<Animator>().enabled = true;
            }
            
        }
        else
        {
            this.transform.GetComponent<CircleCollider2D>().enabled = false;
            if (this.transform.GetComponent<Animator>() != null)
            {
                this.transform.GetComponent<Animator>().enabled = false;
                // Scale goes back to 1 because a stopped Animator can leave it mid-animation.
                this.transform.localScale = new Vector3(1, 1);
            }
               
        }

        if (check2)
        {
            if (check)
            {
                Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
                Vector3 pos = Camera.main.ScreenToWorldPoint(mousePos);
                transform.position = pos;
                // The check above turned the collider off because child 0 is hidden during a hold;
                // turning it back on in the same frame lets the release still reach OnMouseUp.
                transform.GetComponent<CircleCollider2D>().enabled = true;
            }
          
        }

        // Because the component disables itself right after, this runs for one frame unless
        // something enables it again.
        if (!check2)
        {
            
                MoveBack();
                transform.GetComponent<Dragable>().enabled = false;
           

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
            // Release and MoveBack both tween back to this spot.
            posStart = transform.position;
            this.transform.GetChild(0).gameObject.SetActive(false);
            banTayNext.SetActive(true);
            // Order 99 draws the held item above the others, and DelayTime resets it to 0.
            transform.GetComponent<SpriteRenderer>().sortingOrder = 99;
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
            // The 0.5 s tween matches DelayTime's wait, so the sort order and child 0 come back
            // once the item is home.
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime());
            banTayNext.SetActive(false);
        }
        
    }

    public void MoveBack()
    {
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0,0,0), "time", 0.1f, "easetype", iTween.EaseType.linear));
        banTayNext.SetActive(false);
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
        transform.GetChild(0).gameObject.SetActive(true);

    }
}
