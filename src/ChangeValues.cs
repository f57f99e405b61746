using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Effects;

public class ChangeValues : MonoBehaviour {
    SuperHose thesuperhose;
	// Use this for initialization
	void Start () {
		thesuperhose = FindObjectOfType<SuperHose>();
	
	}
	
	// Update is called once per frame
	void Update () {
	   
	}

    /// <summary>
    /// Uses the SuperHose found in Start and fails if none was in the scene.
    /// </summary>
    void EnableSuperHose()
    {
        thesuperhose.superhoseenabled = true;
    }
}
