using UnityEngine;

public class GameManager1 : MonoBehaviour {

    public static GameManager1 GM1;
	// Use this for initialization
	void Start () {
	    
	}

    void Awake()
    {
        // Destroy(GM1) removes only the old component, not its GameObject; the new copy is then
        // kept but never set as GM1.
        if (GM1 != null)
        {
            Destroy(GM1);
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
