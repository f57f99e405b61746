/*
 * Plays the particle system tagged snowparticles while a collider tagged pickupobjectscollider is
 * inside this trigger, starting it on enter and stopping it on exit.
 */
using UnityEngine;

public class ActivateDeactivateSnow : MonoBehaviour {

	// Use this for initialization
	ParticleSystem snowpartsystem;
	void Start () {
		snowpartsystem = GameObject.FindGameObjectWithTag("snowparticles").GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "pickupobjectscollider") {
			snowpartsystem.Play();
		}
	}

	void OnTriggerExit(Collider col) {
		if(col.gameObject.tag == "pickupobjectscollider") {
			snowpartsystem.Stop();
		}
	}
}
