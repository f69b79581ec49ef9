/*
 * Shows the player's current health as text each frame while active, plus a row of pips. All pips
 * start hidden in Start. Enabling shows the text and recounts the pips, and disabling hides both.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HealthUI : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private Image[] pips;
    public bool active { get; private set; }

    void Start() 
    {
        foreach (Image healthPip in pips)
        {
            healthPip.enabled = false;
        }
    }

    private void Update()
    {
        if (active)
        {
            // Reads through GameController.Instance on every frame, so that instance and its pc
            // must exist whenever the UI is active.
            text.text = GameController.Instance.pc.stats.CurrentHealth.ToString();
        }
    }

    public void DisableAllHealthPips()
    {
        foreach (Image healthPip in pips)
        {
            healthPip.enabled = false;
        }
    }

    public void DisableAllHealthUI()
    {
        active = false;
        text.enabled = false;
        DisableAllHealthPips();
    }

    public void EnableHealthUI()
    {
        active = true;
        text.enabled = true;
        UpdateNumberOfHealthPips();
    }

    public void UpdateNumberOfHealthPips()
    {
        DisableAllHealthPips();
        // The pip count is the number of health upgrades, not the health value, and must stay
        // within pips.Length. For example, 2 upgrades lights pips 0 and 1.
        int healthMax = GameController.Instance.pc.stats.CurrentHealthUpgrades;

        for (int i = 0; i < healthMax; i++)
        {
            pips[i].enabled = true;
        }
    }
}
