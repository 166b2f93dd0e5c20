/*
 * Slides a set of items into place one after another, each with a 0.7 second bounce tween and a
 * sound. Start picks the path from moveType: true runs MoveX, which sends the first half of the
 * items to startX and the rest to endX. False runs MoveY, which lifts every item by posY after a
 * one second pause. In both, banTayNext is shown once the last item has started moving, and MoveY
 * then also shows btnChupAnh and canvas when they are set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerMoveItem : MonoBehaviour
{
    public GameObject[] listItemMoveLeft;
    public GameObject banTayNext;
    public float startX;
    public float endX;
    public float posY;
    public GameObject postParent;
    public AudioClip audioClip;
    public bool moveType;
    public GameObject btnChupAnh;
    public GameObject canvas;

    // Use this for initialization
    void Start()
    {
		if (!moveType)
		{
			StartCoroutine(MoveY());
		}
		else
		{
			StartCoroutine(MoveX());
		}

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator MoveX()
    {
        for (int i = 0; i < listItemMoveLeft.Length; i++)
        {

            // Integer division splits the array: with 5 items, 5 / 2 is 2, so items 0 and 1 go to
            // startX and items 2 to 4 go to endX.
            if (i < listItemMoveLeft.Length / 2)
            {

                iTween.MoveTo(listItemMoveLeft[i], iTween.Hash("position", new Vector3(startX, listItemMoveLeft[i].transform.position.y), "time", 0.7f, "easetype", iTween.EaseType.easeOutBounce));
            }
            else
            {
                iTween.MoveTo(listItemMoveLeft[i], iTween.Hash("position", new Vector3(endX, listItemMoveLeft[i].transform.position.y), "time", 0.7f, "easetype", iTween.EaseType.easeOutBounce));
            }

            AudioManager.audioManager.PlaySingle(audioClip, false);
            yield return new WaitForSeconds(0.5f);

            if (i == listItemMoveLeft.Length - 1 && banTayNext != null)
            {
                banTayNext.SetActive(true);
            }

        }
    }

    IEnumerator MoveY()
    {

        yield return new WaitForSeconds(1f);
        for (int i = 0; i < listItemMoveLeft.Length; i++)
        {

            iTween.MoveTo(listItemMoveLeft[i], iTween.Hash("position", new Vector3(listItemMoveLeft[i].transform.position.x, listItemMoveLeft[i].transform.position.y + posY), "time", 0.7f, "easetype", iTween.EaseType.easeOutBounce));
            AudioManager.audioManager.PlaySingle(audioClip, false);
            yield return new WaitForSeconds(0.4f);

            if (i == listItemMoveLeft.Length - 1 && banTayNext != null)
            {
                banTayNext.SetActive(true);
            }
        }

		if (btnChupAnh != null)
		{
			btnChupAnh.SetActive(true);
		}

		if (canvas != null)
		{
			canvas.SetActive(true);
		}

    }
}
