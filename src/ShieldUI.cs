/*
 * Shows current shields as text each frame while active, plus pips counting shield upgrades. All
 * pips start hidden in Start. Enabling shows the text and recounts the pips, and disabling hides
 * both.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShieldUI : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private Image[] pips;
    public bool active { get; private set; }

    void Start() 
    {
        foreach (Image shieldPip in pips)
        {
            shieldPip.enabled = false;
        }
    }
    void Update()
    {
        if (active)
        {
            // Shields are a float, so fractional values show unrounded. GameController.Instance
            // and its pc must exist while active.
            text.text = GameController.Instance.pc.stats.CurrentShields.ToString();
        }
    }

    public void DisableAllShieldPips()
    {
        foreach (Image shieldPip in pips)
        {
            shieldPip.enabled = false;
        }
    }

    public void DisableAllShieldUI()
    {
        active = false;
        text.enabled = false;
        DisableAllShieldPips();
    }

    public void EnableShieldUI()
    {
        active = true;
        text.enabled = true;
        UpdateNumberOfShieldPips();
    }

    public void UpdateNumberOfShieldPips()
    {
        DisableAllShieldPips();

        // The count is shield upgrades, not shield points, and must not exceed pips.Length. For
        // example, 1 upgrade lights only pip 0.
        int shieldMax = GameController.Instance.pc.stats.CurrentShieldUpgrades;

        for (int i = 0; i < shieldMax; i++)
        {
            pips[i].enabled = true;
        }
    }
}
