using UnityEngine;

public class EffectOrder : MonoBehaviour {

    public int sortingOrder;
    public AudioClip[] listHanhDong;
	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().sortingOrder = sortingOrder;
        // The index is fixed to 0..4, so a list with 1 to 4 clips can go out of range.
        if(listHanhDong.Length > 0)
        {
            AudioManager.audioManager.PlaySingle(listHanhDong[UnityEngine.Random.Range(0,5)], false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
