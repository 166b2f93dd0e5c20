/*
 * Keeps one audio player alive across scene loads and gives other scripts play, loop and stop
 * calls over two sources: musicSource for music and effectSource for short effects. Callers reach
 * it through the static audioManager field, so an instance must have run Awake before anyone calls
 * in.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public static AudioManager audioManager = null;
    public AudioSource effectSource, musicSource;
    public bool clipFound = false;

    private void Awake()
    {
        // The first instance to wake becomes the shared one, and any later copy destroys its own
        // GameObject.
        if (audioManager == null)
        {
            audioManager = this;
        }
        else if (audioManager != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PlayMusic(AudioClip clip)
    {
        musicSource.clip = clip;
        musicSource.loop = false;
        musicSource.Play();
    }

    public void PlayMusicLoop(AudioClip clip)
    {
        musicSource.clip = clip;
        musicSource.loop = true;
        musicSource.Play();
    }

    public void PlaySingle(AudioClip clip, bool loop)
    {
        if (loop)
        {
            // With loop true, a new clip starts only when effectSource is idle, so a caller asking
            // every frame does not restart the sound each frame.
            if (!effectSource.isPlaying)
            {
                effectSource.clip = clip;
                effectSource.loop = false;
                effectSource.Play();
            }
        }
        else
        {
            effectSource.clip = clip;
            effectSource.loop = false;
            effectSource.Play();
        }
    }

    public void PlaySingleLoop(AudioClip clip)
    {
        effectSource.clip = clip;
        effectSource.loop = true;
        effectSource.Play();
    }

    public void StopSingle(AudioClip clip)
    {
        effectSource.clip = clip;
        effectSource.loop = true;
        effectSource.Stop();
    }
}
