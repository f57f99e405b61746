using UnityEngine;

public class AnimateTexture : MonoBehaviour {

	// Use this for initialization
	MeshRenderer therenderer;
	public float speedoftexturemovementfactor;
	void Start () {
		therenderer = GetComponent<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () {

		 

		// V scrolls opposite to U. At factor 0.2 and 3 seconds the offset is (0.6, -0.6).
		therenderer.material.mainTextureOffset = new Vector2(Time.time, -Time.time) * speedoftexturemovementfactor;

	}
}
