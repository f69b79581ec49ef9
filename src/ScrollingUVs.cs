/*
 * Scrolls a texture on one of the renderer's materials. Each LateUpdate adds uvAnimationRate times
 * the frame time to an offset, so the default (1, 0) shifts one full tile horizontally per second.
 */
using UnityEngine;

public class ScrollingUVs : MonoBehaviour
{

    public Renderer r;

    public string textureName = "_MainTex";
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);

    public int materialIndex;

    Vector2 uvOffset = Vector2.zero;

    public void Awake()
    {
        r = GetComponent<Renderer>();
    }
    void LateUpdate()
    {
        uvOffset += uvAnimationRate * Time.deltaTime;
        // The offset keeps growing while the renderer is disabled, so scrolling resumes where it
        // would have been.
        if (r.enabled)
        {
             r.materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }
}
