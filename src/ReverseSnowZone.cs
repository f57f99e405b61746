/*
 * Plays a particle system found by the "reversesnow" tag while a collider tagged
 * "pickupobjectscollider" is in this trigger.
 */
using UnityEngine;

public class ReverseSnowZone : MonoBehaviour {

    ParticleSystem snowpartsystem;
	// Use this for initialization
	void Start () {
        snowpartsystem = GameObject.FindGameObjectWithTag("reversesnow").GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "pickupobjectscollider")
        {
            snowpartsystem.Play();
        }
    }
    /// <summary>
    /// Enters and exits are not counted, so any one tagged collider leaving stops the snow.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "pickupobjectscollider")
        {
            snowpartsystem.Stop();
        
        }
    }
}
