/*
 * Holds the Animator frozen at speed 0 for delay seconds, then lets it run at speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScaleChoose : MonoBehaviour {

	Animator ani;
	public AudioClip sound;
	public float speed=1;
	public float delay=1;

	public void Start () {
		ani = GetComponent <Animator>();
		ani.speed = 0;
		Invoke("Go", delay);
	}

	public void Go () {
		ani.speed = speed;
	}
}
