/*
 * While enabled, makes the main camera render with replacementShader, matching subshaders by their
 * RenderType tag. Disabling restores normal rendering.
 */
using UnityEngine;

public class ReplacementShader : MonoBehaviour
{
    public Shader replacementShader;

    private void OnEnable()
    {
        // With no shader assigned, enabling changes nothing, though disabling still resets the
        // camera.
        if(replacementShader != null)
        {
            Camera.main.SetReplacementShader
                (replacementShader, "RenderType");
        }
    }

    private void OnDisable()
    {
        Camera.main.ResetReplacementShader();
    }
}
