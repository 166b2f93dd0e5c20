using UnityEngine;

public class MoveMat : MonoBehaviour {
    Vector3 center;
	// Use this for initialization
	void Start () {
        center = transform.localPosition;
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos.z = 0;
        Vector3 dir = pos - center;
        // Normalising keeps the offset at 0.02 units from the start position, however far away the
        // pointer is.
        dir = dir / dir.magnitude;
        dir *= 0.02f;
        transform.localPosition = center + dir;
	}
}
