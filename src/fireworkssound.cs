using UnityEngine;

public class fireworkssound : MonoBehaviour {

	public AudioClip fireworkssoundclip;
}
