using UnityEngine;

public class jellybeanpickup : MonoBehaviour {

	gamequests gamequestsobj;

	void Start () {
		gamequestsobj = FindObjectOfType<gamequests>();
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			gamequestsobj.JellyBeansCollected += 1;
			gamequestsobj.CollectJellyBeanTextFunction();
			// The pickup sound plays only for the first bean.
			if (!gamequestsobj.hasplayedfirstjellysound) {
				gamequestsobj.PlayFirstJellyBeanSound();
				gamequestsobj.hasplayedfirstjellysound = true;
			}
			FindObjectOfType<spinvortex>().SpinForJellyBean();
			Destroy(gameObject);
		}
	}
}
