/*
 * Post-processing pass that copies each rendered camera frame through effectMaterial, passing
 * columns and rows as the _Columns and _Rows shader floats (640 by 360 by default).
 */
using UnityEngine;

public class Pixelate : MonoBehaviour
{
    public Material effectMaterial;

    public int columns = 640;
    public int rows = 360;

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        effectMaterial.SetFloat("_Columns", columns);
        effectMaterial.SetFloat("_Rows", rows);

        Graphics.Blit(source, destination, effectMaterial);
    }
}
