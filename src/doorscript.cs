using UnityEngine;

public class doorscript : MonoBehaviour {

	public int questnumber;
	public bool questiscompleted;

	// The door opens by switching itself off once its quest is done.
	void Update () {
		if (questiscompleted) {
			gameObject.SetActive(false);
		}
	}
}
