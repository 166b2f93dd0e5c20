using UnityEngine;

public class PlayMusic : MonoBehaviour {
	public AudioClip audioClip;
    // Use this for initialization
    void Start () {
        // Starts audioClip as background music as soon as this object starts.
        AudioManager.audioManager.PlayMusic(audioClip);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
