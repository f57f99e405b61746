using UnityEngine;

public class QuestTracker : MonoBehaviour {

    /// <summary>
    /// Private and without SerializeField, so the Inspector cannot assign these.
    /// </summary>
    private GameObject onscreenindicator;
    private GameObject[] offscreenindicators;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
