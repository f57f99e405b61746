/*
 * Staggers ten particle bursts: Start gives eight of them fixed start delays, and PlayTheFireworks
 * starts all ten at once so each fires after its own delay.
 */
using UnityEngine;

public class PlayFireWorks : MonoBehaviour {
    public ParticleSystem red, blue, green, pink, yellow, orange, purple, white, cyan, pink2;
	// Use this for initialization
	void Start () {
        white.startDelay = 2.5f;
        pink.startDelay = 1.0f;
        green.startDelay = 0.5f;
        yellow.startDelay = 1.5f;
        orange.startDelay = 2.0f;
        purple.startDelay = 1.75f;
        // Red and blue keep their inspector delays, and cyan and pink2, at 3.0 and 3.5 seconds,
        // fire last of the eight set here.
        cyan.startDelay = 3.00f;
        pink2.startDelay = 3.5f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlayTheFireworks()
    {

        Debug.Log("Playing the damn fireworks woooooooo");
        pink.Play();
        red.Play();
        blue.Play();
        green.Play();
        yellow.Play();
        orange.Play();
        purple.Play();
        white.Play();
        cyan.Play();
        pink2.Play();
        Debug.Log("Done playing fireworks");
    }
}
