/*
 * Scrolls the material's texture horizontally by speed times elapsed time each frame.
 */
using UnityEngine;

public class ScrollBg : MonoBehaviour {

	public float speed = 0.5f;

	void Start () {
		
	}
	
	void Update () 
	{
      Vector2 offset = new Vector2 (Time.time * speed, 0);
   	  transform.GetComponent<Renderer>().material.mainTextureOffset = offset;
	}
}
