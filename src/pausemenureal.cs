using UnityEngine;
using UnityEngine.UI;

public class pausemenureal : MonoBehaviour {

	public void EndGameMenu () {
		GameObject.Find("EndImage").GetComponent<Image>().enabled = true;
	}
}
