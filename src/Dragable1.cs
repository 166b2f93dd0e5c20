/*
 * Drags a separate object, gameObjectMove, while this object stays in place. gameObjectMove is
 * shown on press, follows the pointer while held and tweens back to this object's position on
 * release. After 0.5 s, DelayTime hides gameObjectMove and restores this sprite, bongItem and
 * child 0. When check2 is turned off from outside, Update tweens gameObjectMove home, and
 * DelayTime3 hides it with child 0 and disables this component. MoveBack and DelayTime2 give
 * another way home that hides gameObjectMove 0.5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dragable1 : MonoBehaviour
{
    public bool check;
    float distance = 10;
    Vector3 posStart;
    /// <summary>
    /// gameObjectMove is the object that is actually dragged and may be null in the checks;
    /// banTayNext is shown only while the item is held.
    /// </summary>
    public GameObject banTayNext,gameObjectMove;
    public bool check2;
    public AudioClip audioClip, audioClip1;
    public GameObject bongItem;
    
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

        if (check2)
        {
            if (check)
            {
                Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
                Vector3 pos = Camera.main.ScreenToWorldPoint(mousePos);
                // Only gameObjectMove follows the pointer, so posStart, which is this object's own
                // position, is where the dragged copy returns.
                if(gameObjectMove!=null)
                {
                    gameObjectMove.transform.position = pos;
                    gameObjectMove.transform.GetComponent<CircleCollider2D>().enabled = true;
                }
            }

        }

        if (!check2)
        {
            if (gameObjectMove != null)
            {
                gameObjectMove.GetComponent<CircleCollider2D>().enabled = false;
            }
            if (banTayNext != null)
            {
                banTayNext.SetActive(false);
            }
            iTween.MoveTo(gameObjectMove, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime3());


        }
    }


    private void OnMouseDown()
    {
        if (gameObjectMove != null)
        {
            gameObjectMove.transform.GetComponent<CircleCollider2D>().enabled = true;
        }
        if (check2)
        {
            // Hiding this sprite while gameObjectMove is shown leaves one visible copy of the
            // item.
            this.transform.GetComponent<SpriteRenderer>().enabled = false;
            if (bongItem != null)
            {
                bongItem.SetActive(false);
            }
            if (audioClip != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip, false);
            }
            check = true;
            // gameObjectMove is not placed here; the next Update puts it under the pointer.
            posStart = transform.position;
            gameObjectMove.SetActive(true);
            this.transform.GetChild(0).gameObject.SetActive(false);
            if (banTayNext != null)
            {
                banTayNext.SetActive(true);
            }
        }

    }

    private void OnMouseUp()
    {
        // This runs on every release, even when check2 is false.
        if (gameObjectMove != null)
        {
            gameObjectMove.transform.GetComponent<CircleCollider2D>().enabled = false;
        }
        if (check2)
        {
            if (audioClip1 != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip1, false);
            }

            check = false;
            // The 0.5 s tween matches DelayTime's wait, so gameObjectMove is hidden only after it
            // reaches home.
            iTween.MoveTo(gameObjectMove, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime());
        }
        else
        {
            DelayTime();
        }
        if (banTayNext != null)
        {
            banTayNext.SetActive(false);
        }
    }

    public void MoveBack()
    {

        iTween.MoveTo(gameObjectMove.transform.gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // Invoke finds DelayTime2 by its name string, so the two must keep the same name; the
        // delay matches the 0.5 s tween.
        Invoke("DelayTime2", 0.5f);
        if (banTayNext != null)
        {
            banTayNext.SetActive(false);
        }
    }

    public void DelayTime2()
    {
        gameObjectMove.SetActive(false);
        if (banTayNext != null)
        {
            banTayNext.SetActive(false);
        }
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        // Puts back the sprite and bongItem that OnMouseDown hid.
        transform.GetComponent<SpriteRenderer>().enabled = true;
        if (bongItem != null)
        {
            bongItem.SetActive(true);
        }
        gameObjectMove.SetActive(false);
        this.transform.GetChild(0).gameObject.SetActive(true);

    }

    /// <summary>
    /// End state once check2 is off: gameObjectMove and child 0 are hidden, this sprite is visible,
    /// and this script is disabled so Update stops issuing the return tween.
    /// </summary>
    IEnumerator DelayTime3()
    {
        yield return new WaitForSeconds(0.5f);
        gameObjectMove.SetActive(false);
        this.transform.GetChild(0).gameObject.SetActive(false);

        transform.GetComponent<SpriteRenderer>().enabled = true;

        transform.GetComponent<Dragable1>().enabled = false;
    }
}
