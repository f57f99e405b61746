using UnityEngine;

/// <summary>
/// Plays its clip only the first time a Player-tagged object enters, and ignores later entries.
/// </summary>
public class DialogueTriggerScript : MonoBehaviour {

	// Use this for initialization
	bool hasbeenplayed;
	public AudioClip dialogueToPlay;
	void Start () {
		hasbeenplayed = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {


	if(other.gameObject.CompareTag("Player") && !hasbeenplayed) {

		hasbeenplayed = true;
			AudioSource.PlayClipAtPoint(dialogueToPlay, transform.position);
	}


		
	}
}
