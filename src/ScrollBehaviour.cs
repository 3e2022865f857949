/*
 * Scrolls a texture on one material of this renderer by adding uvAnimationRate × deltaTime to an
 * offset every LateUpdate.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour
{
	
	public int materialIndex = 0;
	
	// Scroll main texture based on time
	
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";
    
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() 
	{
		uvOffset += ( uvAnimationRate * Time.deltaTime );
        // The offset keeps growing while the renderer is disabled, so the texture resumes at its
        // advanced position.
        if (GetComponent<Renderer>().enabled)
        {
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
	}
}
