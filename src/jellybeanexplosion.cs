using UnityEngine;

public class jellybeanexplosion : MonoBehaviour {

	public bool spawningjellybeans;
	public int count = 5;
	gamequests gamequestsobj;

	void Start () {
		gamequestsobj = FindObjectOfType<gamequests>();
	}

	void Update () {
		if (spawningjellybeans) {
			for (int i = 0; i < count; i++) {
				Vector3 offset = new Vector3(Random.Range(-1f, 1f), Random.Range(0f, 1f), Random.Range(-1f, 1f));
				Instantiate(gamequestsobj.jellybean, transform.position + offset, Quaternion.identity);
			}
			spawningjellybeans = false;
		}
	}
}
