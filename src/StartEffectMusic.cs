using UnityEngine;

public class StartEffectMusic : MonoBehaviour {
	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
		// Hands audioClip to the music player on start, the same way PlayMusic does.
		AudioManager.audioManager.PlayMusic(audioClip);
	}

	// Update is called once per frame
	void Update () {

	}
}
