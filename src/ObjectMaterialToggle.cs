/*
 * Switches a renderer on this object or its children between two materials, starting on mat1.
 */
using UnityEngine;

public class ObjectMaterialToggle : MonoBehaviour
{
    public Renderer myRenderer;
    public Material mat1;
    public Material mat2;

    void Start()
    {
        // Replaces any renderer assigned in the inspector with the first Renderer found on this
        // object or its children.
        myRenderer = GetComponentInChildren<Renderer>();
        SetToInitialMaterial(); // Lets always start on the initial material
    }

    public void ToggleMaterial()
    {
        // Any material other than mat1, null included, switches back to mat1.
        if(myRenderer.sharedMaterial == mat1)
        {
            SetToAlternateMaterial();
        }
        else
        {
            SetToInitialMaterial();
        }
    }

    public void SetToInitialMaterial()
    {
        myRenderer.material = mat1;
    }

    public void SetToAlternateMaterial()
    {
        myRenderer.material = mat2;
    }
}
