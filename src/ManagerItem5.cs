/*
 * Handles picks from four item categories, Buom, Hoa, Khung and No, each kept as three parallel
 * arrays of scene objects, fly-in prefabs and buttons. A click hides barItem and runs
 * MoveClickItem, which flies a prefab copy from the button to the matching scene object over one
 * second and then destroys the copy. It then shows only the chosen scene object of that category
 * and spawns an effect on it. Categories don't affect each other, so one pick from each can be
 * visible at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ManagerItem5 : MonoBehaviour
{

    public GameObject effect;
    public GameObject barItem;
    /// <summary>
    /// Index i in listBuom, listBuom_Prefab and listButtonBuom is the same item; the other three
    /// groups use the same layout.
    /// </summary>
    public GameObject[] listBuom;
    public GameObject[] listBuom_Prefab;
    public GameObject[] listButtonBuom;

    public GameObject[] listHoa;
    public GameObject[] listHoa_Prefab;
    public GameObject[] listButtonHoa;

    public GameObject[] listKhung;
    public GameObject[] listKhung_Prefab;
    public GameObject[] listButtonKhung;

    public GameObject[] listNo;
    public GameObject[] listNo_Prefab;
    public GameObject[] listButtonNo;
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
    public void OnClickListBuom(int id)
    {
        if (enabled)
        {
            barItem.SetActive(false);
            StartCoroutine(MoveClickItem(id, listBuom, listBuom_Prefab, listButtonBuom));

        }
    }


    public void OnClickListHoa(int id)
    {
        if (enabled)
        {
            barItem.SetActive(false);
            StartCoroutine(MoveClickItem(id, listHoa, listHoa_Prefab, listButtonHoa));

        }
    }

    public void OnClickListKhug(int id)
    {
        if (enabled)
        {
            barItem.SetActive(false);
            StartCoroutine(MoveClickItem(id, listKhung, listKhung_Prefab, listButtonKhung));

        }
    }

    public void OnClickListNo(int id)
    {
        if (enabled)
        {
            barItem.SetActive(false);
            StartCoroutine(MoveClickItem(id, listNo, listNo_Prefab, listButtonNo));

        }
    }

    IEnumerator MoveClickItem(int id, GameObject[] listItem, GameObject[] listItemMove, GameObject[] listButton)
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        GameObject item = Instantiate(listItemMove[id], listButton[id].transform.position, Quaternion.identity);
        iTween.MoveTo(item, iTween.Hash("position", listItem[id].transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        Destroy(item);

        // Selection is exclusive within the category: for id 1 in a three-item list, entries 0 and
        // 2 are hidden and entry 1 is shown with an effect.
        for (int a = 0; a < listItem.Length; a++)
        {
            if (id == a)
            {
                listItem[a].SetActive(true);
                GameObject effectClone = Instantiate(effect,listItem[a].transform.position ,Quaternion.identity);
                Destroy(effectClone, 5);
            }
            else
            {
                listItem[a].SetActive(false);
            }
        }
    }


    #endregion

}
