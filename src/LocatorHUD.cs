using UnityEngine;
using UnityEngine.UI;

public class LocatorHUD : MonoBehaviour {

	public bool isVisible;

	void Update () {
		foreach (Graphic g in GetComponentsInChildren<Graphic>()) {
			g.enabled = isVisible;
		}
	}
}
