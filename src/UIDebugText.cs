using UnityEngine;
using TMPro;

/// <summary>
/// References the player's movement and a text field. Start and Update currently do nothing.
/// </summary>
public class UIDebugText : MonoBehaviour
{
    public PlayerMovement movement;
    public TextMeshProUGUI text;

    // Start is called before the first frame update
    void Start()
    {
       
        
    }

    private void Update()
    {
    }
}
