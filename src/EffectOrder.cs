using UnityEngine;

public class EffectOrder : MonoBehaviour {

    public int sortingOrder;
    public AudioClip[] listHanhDong;
	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().sortingOrder = sortingOrder;
        if(listHanhDong.Length > 0)
        {
            AudioManager.audioManager.PlaySingle(listHanhDong[UnityEngine.Random.Range(0,listHanhDong.Length)], false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
