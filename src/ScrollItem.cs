using UnityEngine;

public class ScrollItem : MonoBehaviour {
    public float targetMove;
	// Use this for initialization
	void Start () {
        // Placed at height 10, then slides down to targetMove over one second. z ends at 0.
        transform.position = new Vector3(transform.position.x,10);
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(transform.position.x,targetMove,0), "time", 1f, "easetype", iTween.EaseType.linear));
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
