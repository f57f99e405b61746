/*
 * Switches scene cameras on and off for other scripts. Awake, which runs before any Start,
 * resolves the transition, cinematic and boat cameras and the particle systems under the boat
 * camera. The cinematic camera is enabled at Start. The boat cutscene methods toggle that camera
 * together with emission of each of those particle systems.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	Camera cinematicCam;
	Camera fireworksCam;
	public Camera transitionCam;

	Camera boatcam;

	ParticleSystem[] boatcamparticles;
	public bool poop = true;

	// Use this for initialization
	void Awake () {
		transitionCam = GameObject.Find("transitioncamera").GetComponent<Camera>();
		cinematicCam = GameObject.FindGameObjectWithTag("CinematicCam").GetComponent<Camera>();
		boatcam = GameObject.Find("boatcam").GetComponent<Camera>();
		boatcamparticles = boatcam.gameObject.GetComponentsInChildren<ParticleSystem>();
	}

	void Start () {
		DoCinematicCam();
				
	}

	public void DoCinematicCam() {
	   cinematicCam.enabled = true;
	}

	public void StopCinematicCam() {
		cinematicCam.enabled = false;
	}

	public void boatcutsceneCam() {
		boatcam.enabled = true;
		foreach(ParticleSystem ps in boatcamparticles) {
		   ps.enableEmission = true;	
		}

		// poop gates the fireworks clip, so it plays on the first cutscene call only, unless poop
		// is set true again from outside.
		if(poop) {
			AudioSource.PlayClipAtPoint(FindObjectOfType<fireworkssound>().GetComponent<fireworkssound>().fireworkssoundclip, transform.position, 1f);
			poop = false;
		}
	}

	public void stopboatcutsceneCam() {
		boatcam.enabled = false;
		foreach(ParticleSystem ps in boatcamparticles) {
		   ps.enableEmission = false;	
		}
	}
}
