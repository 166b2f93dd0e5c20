using UnityEngine;

public class GameManager1 : MonoBehaviour {

    public static GameManager1 GM1;
	// Use this for initialization
	void Start () {
	    
	}

    void Awake()
    {
        // The first instance stays GM1 and a later copy removes its own GameObject.
        if (GM1 != null)
        {
            Destroy(gameObject);
        }
        else
        {
            GM1 = this;
        }
        DontDestroyOnLoad(this);
    }

	// Update is called once per frame
	void Update () {
	
	}

    public void ActionNext(GameObject actionNext)
    {
        actionNext.SetActive(true);
    }
}
