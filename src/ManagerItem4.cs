/*
 * Handles picks from two button lists, one for each head object, dauNvNam and dauNvNu. A pick
 * hides barItem and runs a coroutine that plays a sound and spawns the chosen prefab at its
 * button. The copy is tweened to the head and scaled up, then destroyed after one second. The
 * matching sprite is then put on that head, an effect is spawned there, and btnChupAnh is shown.
 * The id indexes the prefab, button and sprite arrays in parallel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ManagerItem4 : MonoBehaviour
{

    public GameObject dauNvNam;
    public GameObject dauNvNu;
    public Sprite[] listSpriteNam;
    public Sprite[] listSpriteNu;
    public GameObject effect;
    public GameObject barItem;

    public GameObject[] listItem1_Prefab;
    public GameObject[] listButtonItem1;

    public GameObject[] listItem2_Prefab;
    public GameObject[] listButtonItem2;

    public GameObject btnChupAnh;

    public AudioClip audioClip;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    #region new (Gom nhăm item vào vị trí bên trên)
    public void OnClickListNvNam(int id)
    {
        // This component's own enabled flag; while it is disabled, clicks do nothing.
        if (enabled)
        {
            barItem.SetActive(false);
            StartCoroutine(MoveClickItem(id, listSpriteNam, listItem1_Prefab, listButtonItem1));

        }
    }


    public void OnClickListNvNu(int id)
    {
        if (enabled)
        {
            barItem.SetActive(false);
            StartCoroutine(MoveClickItem1(id, listSpriteNu, listItem2_Prefab, listButtonItem2));

        }
    }


    IEnumerator MoveClickItem(int id, Sprite[] listItem, GameObject[] listItemMove, GameObject[] listButton)
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        // A fresh copy is spawned, so the button stays in place; id must be valid for both arrays
        // or the indexing throws.
        GameObject item = Instantiate(listItemMove[id], listButton[id].transform.position, Quaternion.identity);
        iTween.MoveTo(item, iTween.Hash("position", dauNvNam.transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
        // The copy is destroyed at 1 s, before this 1.5 s tween ends; a linear tween has then
        // covered two thirds of the way to 2.5.
        iTween.ScaleTo(item, iTween.Hash("scale", new Vector3(2.5f, 2.5f), "time", 1.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        Destroy(item);

        // Only the entry whose index equals id is used. For id 2 the head gets listSpriteNam[2].
        // An id outside the sprite array leaves the head and btnChupAnh unchanged.
        for (int a = 0; a < listSpriteNam.Length; a++)
        {
            if (id == a)
            {
                dauNvNam.GetComponent<SpriteRenderer>().sprite = listSpriteNam[a];
                btnChupAnh.SetActive(true);
                GameObject effectClone = Instantiate(effect, dauNvNam.transform.position, Quaternion.identity);
                Destroy(effectClone, 5);
            }
        }
    }

    /// <summary>
    /// Same flow as MoveClickItem, aimed at dauNvNu and listSpriteNu, with btnChupAnh shown before
    /// the sprite is set.
    /// </summary>
    IEnumerator MoveClickItem1(int id, Sprite[] listItem, GameObject[] listItemMove, GameObject[] listButton)
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        GameObject item = Instantiate(listItemMove[id], listButton[id].transform.position, Quaternion.identity);
        iTween.MoveTo(item, iTween.Hash("position", dauNvNu.transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(item, iTween.Hash("scale", new Vector3(2.5f, 2.5f), "time", 1.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        Destroy(item);

        for (int a = 0; a < listSpriteNu.Length; a++)
        {
            if (id == a)
            {
                btnChupAnh.SetActive(true);
                dauNvNu.GetComponent<SpriteRenderer>().sprite = listSpriteNu[a];
                GameObject effectClone = Instantiate(effect, dauNvNu.transform.position, Quaternion.identity);
                Destroy(effectClone, 5);
            }
        }
    }
    #endregion

}
