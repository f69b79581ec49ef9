/*
 * Caches the scene's PlayerController and the attached text component in Start. Its per-frame
 * Update changes nothing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StaminaCounter : MonoBehaviour
{
    private TextMeshProUGUI text;
    private PlayerController pc;

    void Start() 
    {
        pc = FindObjectOfType<PlayerController>();
        text = GetComponent<TextMeshProUGUI>();
    }

    private void Update() 
    {
    }
}
