/*
 * Shows the player's current energy as text every frame while active. The controller and text are
 * cached in Awake, so the enable and disable calls work before the first frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EnergyCounter : MonoBehaviour
{
    private TextMeshProUGUI text;
    private PlayerController pc;
    public bool active { get; private set; }

    private void Awake()
    {
        pc = FindObjectOfType<PlayerController>();
        text = GetComponent<TextMeshProUGUI>();
    }

    private void Update() 
    {
        if (active)
        {
            // The energy is a float, so fractional values appear unrounded.
            text.text = pc.stats.CurrentEnergy.ToString();
        }
    }

    public void EnableEnergyUI()
    {
        active = true;
        text.enabled = true;
    }

    public void DisableAllEnergyUI()
    {
        active = false;
        text.enabled = false;
    }
}
