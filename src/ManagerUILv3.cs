/*
 * Switches between UI panels: ChangItem plays a sound and shows only the panel at index id, hiding
 * the rest. It also shows barItem when id matches a panel.
 */
using UnityEngine;

public class ManagerUILv3 : MonoBehaviour {
	
	public GameObject[] listUI;
	public GameObject barItem;
	public AudioClip audioClip;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	public void ChangItem (int id)
	{
		AudioManager.audioManager.PlaySingle(audioClip,false);
		for (int i = 0; i < listUI.Length; i++)
		{
			if (id == i)
			{
				listUI[i].SetActive (true);
				barItem.SetActive (true);
			}
			else
			{
				listUI[i].SetActive (false);	
			}
		}
	}
}
