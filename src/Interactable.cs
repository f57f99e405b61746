using UnityEngine;

public class Interactable : MonoBehaviour {

	private gamequests gamequestobj;

	// Use this for initialization
	void Awake () {

		gamequestobj = FindObjectOfType<gamequests> ();

	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col){
		// The GameEnded flag makes the ending start only once, and only when the player has enough
		// jelly beans.
		if (col.gameObject.tag == "Player" && gamequestobj.JellyBeansCollected >= gamequestobj.numberofjellybeansforboat && !gamequestobj.GameEnded) {
						gamequestobj.GameEnded = true;
						gamequestobj.ChangeToEndMusic ();
						// The final sequence runs 10 seconds later, after the end music has
						// started.
						Invoke ("gameend", 10f);
				}
	}
	
	//called end game sequence
	public void gameend(){
		gamequestobj.SetFinalGameSequence ();
	}
	
}
