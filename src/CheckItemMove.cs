using UnityEngine;

/// <summary>
/// Needs two children. The animator on child 1 runs only while child 0 is shown.
/// </summary>
public class CheckItemMove : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(this.transform.GetChild(0).gameObject.activeSelf)
        {
            // A missing Animator is allowed and skipped.
            if(this.transform.GetChild(1).GetComponent<Animator>()!=null)
            {
                this.transform.GetChild(1).GetComponent<Animator>().enabled = true;
            }
        }
        else
        {
           if (this.transform.GetChild(1).GetComponent<Animator>()!=null)
           {
                this.transform.GetChild(1).GetComponent<Animator>().enabled = false;
           } 
        }
    }
}
