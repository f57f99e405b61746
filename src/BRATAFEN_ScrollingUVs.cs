/*
 * Scrolls a texture by adding rate times frame time to an offset on the shared material, so every
 * renderer using that material moves.
 */
using UnityEngine;

public class BRATAFEN_ScrollingUVs : MonoBehaviour {
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_Distort";
	
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() 
	{
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if( GetComponent<Renderer>().enabled )
		{
			GetComponent<Renderer>().sharedMaterial.SetTextureOffset( textureName, uvOffset );
		}
	}
}
