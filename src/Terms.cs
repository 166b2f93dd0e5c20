/*
 * On each left click, casts a ray from the cursor into the 2D colliders. A hit tagged Term opens a
 * web page, and a hit tagged ButtonOk hides temrm, shows Logo and loads the Home scene two seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Terms : MonoBehaviour {

    public GameObject temrm;
    public GameObject Logo;
    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);

            if (hit.collider != null )
            {
                if (hit.collider.gameObject.tag == "Term")
                {
                    Application.OpenURL("http://www.studio.example/privacy/");
                }

                if (hit.collider.gameObject.tag == "ButtonOk")
                {
                    temrm.SetActive(false);
                    Logo.SetActive(true);
                    StartCoroutine(nextScene());
                }
                
            }
        }
	}

    IEnumerator nextScene()
    {
        yield return new WaitForSeconds(2f);
        // The scene is loaded by name, so a scene called Home must be in the build's scene list.
        Application.LoadLevel("Home");
    }
}
