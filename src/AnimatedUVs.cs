/*
 * Scrolls the texture offsets of one material on this object's renderer at a constant rate per
 * second, applied to two texture property names.
 */
using UnityEngine;
 
public class AnimatedUVs : MonoBehaviour {
 
    public int materialIndex = 0;
    public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";
	public string textureNormalMap = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;
 
    void LateUpdate() 
    {
        // The offset keeps growing while the renderer is disabled, so the scroll position always
        // matches the elapsed time.
        uvOffset += ( uvAnimationRate * Time.deltaTime );
        if(renderer.enabled )
        {
            renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
			renderer.materials[ materialIndex ].SetTextureOffset( textureNormalMap, uvOffset );
        }
    }
}
