/*
 * Unlocks level buttons from saved progress. Level i, from 2 to 10, counts as unlocked when
 * PlayerPrefs key "Level" + i holds i. For each unlocked level, the button and its first child
 * become interactable and its second child is hidden. At the first locked level, the highest
 * unlocked button gets its first child's Animator enabled and its second child shown, and the scan
 * stops.
 */
using UnityEngine;

public class ManagerChooseLevel : MonoBehaviour {
    public GameObject[] btnChooseLevel;
    public static bool check;
    int maxValue;
	// Use this for initialization
	void Start () {
        maxValue = 1;
        // Indexes btnChooseLevel[i - 1], so the array needs 10 entries. Example: Level2 = 2 with
        // no Level3 key reads 0, which leaves maxValue at 2 and highlights element 1.
        for (int i=2; i<11; i++)
        {
            if (PlayerPrefs.GetInt("Level" + i) == i)
            {
                maxValue = i;
                btnChooseLevel[i-1].GetComponent<UnityEngine.UI.Button>().interactable = true;
                btnChooseLevel[i - 1].transform.GetChild(0).GetComponent<UnityEngine.UI.Button>().interactable = true;
                btnChooseLevel[i - 1].transform.GetChild(1).gameObject.SetActive(false);
            } else
            {
                if (maxValue != 0)
                {
                    btnChooseLevel[maxValue-1].transform.GetChild(0).GetComponent<Animator>().enabled = true;
                    btnChooseLevel[maxValue-1].transform.GetChild(1).gameObject.SetActive(true);
                    
                    break;
                }
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
