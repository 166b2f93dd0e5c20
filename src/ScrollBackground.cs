/*
 * Moves left at speed units per second; once x drops below -8 it jumps to 7.9, so the scroll
 * loops.
 */
using UnityEngine;

public class ScrollBackground : MonoBehaviour {
	public float speed;
	
	void Update () 
	{
		transform.Translate(Vector3.left*speed * Time.deltaTime);
		Vector3 pos = transform.position;
		if(pos.x < -8f)
		{
			pos.x = 7.9f;
			transform.position = pos;
		}
	}
}
