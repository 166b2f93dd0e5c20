/*
 * Runs the same click-to-place flow as ManagerClickItem, but over nine item categories. Each
 * OnClickList method hides barItem, then starts MoveClickItem with one category's slot, prefab and
 * button arrays. The coroutine plays a sound and animates a prefab copy from the button to the
 * slot for one second. It then destroys the copy and leaves only the chosen slot of that category
 * active, with a burst effect. Categories don't touch each other's slots, so one item per category
 * can be shown at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerItem2 : MonoBehaviour {
	
	public GameObject effect, barItem;
	/// <summary>
	/// Within each category the slot, prefab and button arrays are read with the same id, so index
	/// i in all three must refer to the same item.
	/// </summary>
	public GameObject[] listAo, listAo_Prefab, listButtonAo;
	public GameObject[] listQuan, listQuan_Prefab, listButtonQuan;
	public GameObject[] listKinh, listKinh_Prefab, listButtonKinh;
	public GameObject[] listPK, listPK_Prefab, listButtonPK;
	public GameObject[] listGiay, listGiay_Prefab, listButtonGiay;	
	public GameObject[] listHoaTai, listHoaTai_Prefab, listButtonHoaTai;
	public GameObject[] listNo, listNo_Prefab, listButtonNo;
	public GameObject[] listVongCo, listVongCo_Prefab, listButtonVongCo;
	public GameObject[] listMu, listMu_Prefab, listButtonMu;
    public AudioClip audioClip;

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	public void OnClickListMu (int id)
	{
		// The enabled check makes a disabled component ignore button events, which the UI can
		// still send to its public methods.
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listMu,listMu_Prefab,listButtonMu));
		}
	}
	
	public void OnClickListVongCo (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listVongCo,listVongCo_Prefab,listButtonVongCo));
		}
	}
	
	public void OnClickListNo (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listNo,listNo_Prefab,listButtonNo));
		}
	}
	
	public void OnClickListHoaTai (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listHoaTai,listHoaTai_Prefab,listButtonHoaTai));
		}
	}
	
	public void OnClickListAo (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listAo,listAo_Prefab,listButtonAo));
		}
	}
	
	public void OnClickListQuan (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listQuan,listQuan_Prefab,listButtonQuan));
		}
	}
	
	public void OnClickListKinh (int id)
	{		
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listKinh,listKinh_Prefab,listButtonKinh));
		}
	}
	
	public void OnClickListPK (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listPK,listPK_Prefab,listButtonPK));
		}
	}
	
	public void OnClickListGiay (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listGiay,listGiay_Prefab,listButtonGiay));
		}
	}
	
	IEnumerator MoveClickItem (int id, GameObject[] listItem, GameObject[] listItemMove, GameObject[] listButton)
	{
		AudioManager.audioManager.PlaySingle (audioClip,false);
		// The flying copy starts at the button's world position and is destroyed after the
		// one-second tween, before the real slot appears.
		GameObject item = Instantiate (listItemMove[id], listButton[id].transform.position, Quaternion.identity);
		iTween.MoveTo (item, iTween.Hash("position", listItem[id].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		Destroy (item);
		for (int i = 0; i < listItem.Length; i++)
		{
			if (id == i)
			{
				// Only the chosen slot gets an effect clone, which destroys itself after 5
				// seconds.
				listItem[i].SetActive (true);
				GameObject effectClone = Instantiate (effect, listItem[i].transform.position, Quaternion.identity);
				Destroy (effectClone, 5);
			}
			else
			{
				listItem[i].SetActive (false);	
			}
		}
	}
}
