using UnityEngine;

/// <summary>
/// Needs at least one child. The collider is tappable only while child 0 is active.
/// </summary>
public class CheckCicle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so toggling the child elsewhere takes effect on the next frame.
        if(this.transform.GetChild(0).gameObject.activeSelf)
        {
            this.transform.GetComponent<CircleCollider2D>().enabled = true;
        }
        else
        {
            this.transform.GetComponent<CircleCollider2D>().enabled = false;
        }
    }
}
