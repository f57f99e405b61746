using UnityEngine;

public class AnimateTerrainTexture : MonoBehaviour {

	// Use this for initialization
	Terrain theterrain;
	void Start () {
		theterrain = GetComponent<Terrain>();
	}
	
	// Update is called once per frame
	void Update () {
		// The offset grows by 0.1 per second on both axes, e.g. (0.5, 0.5) after five seconds.
		// splatPrototypes hands out a copy, so the changed array is set back.
		SplatPrototype[] splats = theterrain.terrainData.splatPrototypes;
		splats[0].tileOffset = new Vector2(Time.time, Time.time) * 0.1f ;
		theterrain.terrainData.splatPrototypes = splats;
		theterrain.terrainData.RefreshPrototypes ();
	}
}
