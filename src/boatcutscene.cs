using UnityEngine;

public class boatcutscene : MonoBehaviour {

	public bool playcutscene;
	public float speed;

	void Update () {
		if (playcutscene) {
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
}
