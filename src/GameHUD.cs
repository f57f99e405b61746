using UnityEngine;
using UnityEngine.UI;

public class GameHUD : MonoBehaviour {

	public Text victorytext;

	public void ChangeVictoryText (bool won) {
		if (won) {
			victorytext.text = "You won!";
		} else {
			victorytext.text = "You lost!";
		}
		victorytext.enabled = true;
		victorytext.CrossFadeAlpha(1f, 0f, false);
	}
}
