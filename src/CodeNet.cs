/*
 * Respawns this object when it falls below yposition_death or another script calls BeginRespawn.
 * The screen fades to black over one second, then the object returns to its Awake position and the
 * screen fades clear. respawning keeps Update from starting another respawn meanwhile.
 */
using UnityEngine;
using UnityEngine.UI;

public class CodeNet : MonoBehaviour {

	// Use this for initialization
	public float yposition_death;
	public AudioClip deathsound;
	public AudioClip respawnsound;
	public Vector3 origposition;

	private bool respawning;
	public Image RespawnScreen;
	public Vector3 transpos;
    public bool isdead;
	void Awake () {
		origposition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		respawning = false;
		Color newcolor = new Color(0, 0, 0, 1);
		RespawnScreen.color = newcolor;
		// Alpha is set to 1 instantly, then faded to 0 over one second, so the scene opens fading
		// in from black.
		RespawnScreen.CrossFadeAlpha(1, 0, false);
		RespawnScreen.CrossFadeAlpha(0, 1, false);

    }
    void Start()
    {
        transpos = new Vector3(0, 0, 0);
    }
	// Update is called once per frame
	void Update () {
		if(transform.position.y < yposition_death  && !respawning) {
		  BeginRespawn();
			}

	}

	public void BeginRespawn() {
	 	RespawnScreen.CrossFadeAlpha(1, 1, false);
		respawning = true;
		AudioSource.PlayClipAtPoint(deathsound, transform.position);
		// The one-second delay matches the fade-out, so the jump back happens while the screen is
		// black.
		Invoke("ResetPosition", 1);
	}

	public void ResetPosition() {
		transform.position = origposition;
		AudioSource.PlayClipAtPoint(respawnsound, transform.position);
		Unfade();
	}

	public void Unfade() {
		RespawnScreen.CrossFadeAlpha(0, 1, false);
		respawning = false;
	}
}
