using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a reminder after 10 s without a press and repeats it until the next press.
/// </summary>
public class CheckNotTouch : MonoBehaviour
{
    float timer;
    float delayTimer = 10;
    public AudioClip audioClip;

    // Start is called before the first frame update
    void Start()
    {
        timer = delayTimer;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
        {          
            // Called every frame once overdue. PlaySingle with true waits for the current effect
            // to finish, so the reminder replays back to back rather than restarting.
            AudioManager.audioManager.PlaySingle(audioClip, true);
        }

        if (Input.GetMouseButtonDown(0))
        {
            timer = delayTimer;
        }
    }

}
