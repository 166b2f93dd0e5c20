/*
 * Handles four groups of item buttons that share one pattern. Each OnClickListItemN hides barItem
 * and starts MoveClickItem with that group's three arrays. The coroutine flies a copy of the
 * chosen prefab from its button to the target slot, then shows only the chosen slot in that group
 * with an effect. Clicks are ignored while the component is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerClickItem : MonoBehaviour {
	
	public GameObject effect, barItem;
	public GameObject[] listItem1, listItem1_Prefab, listButtonItem1;
	public GameObject[] listItem2, listItem2_Prefab, listButtonItem2;
	public GameObject[] listItem3, listItem3_Prefab, listButtonItem3;
	public GameObject[] listItem4, listItem4_Prefab, listButtonItem4;
    public AudioClip audioClip;

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// id comes from the button and must be a valid index into all three arrays of the group.
	/// </summary>
	public void OnClickListItem1 (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listItem1,listItem1_Prefab,listButtonItem1));
		}
	}
	
	public void OnClickListItem2 (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listItem2,listItem2_Prefab,listButtonItem2));
		}
	}
	
	public void OnClickListItem3 (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listItem3,listItem3_Prefab,listButtonItem3));
		}
	}
	
	public void OnClickListItem4 (int id)
	{
		if (this.enabled == true)
		{
			barItem.SetActive (false);
			StartCoroutine (MoveClickItem(id,listItem4,listItem4_Prefab,listButtonItem4));
		}
	}
	
	IEnumerator MoveClickItem (int id, GameObject[] listItem, GameObject[] listItemMove, GameObject[] listButton)
	{
        AudioManager.audioManager.PlaySingle(audioClip, false);
		GameObject item = Instantiate (listItemMove[id], listButton[id].transform.position, Quaternion.identity);
		iTween.MoveTo (item, iTween.Hash("position", listItem[id].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		Destroy (item);
		// Every other slot in the same group is deactivated, so one item per group is visible;
		// e.g. id 2 in a group of 4 leaves only slot 2 on.
		for (int i = 0; i < listItem.Length; i++)
		{
			if (id == i)
			{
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
