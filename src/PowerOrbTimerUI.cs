/*
 * Shows an icon and a fill bar for the tracked power orb's remaining time. Tracking a new orb
 * shows both images. When the orb's timer reaches zero or below, Update stops tracking and hides
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerOrbTimerUI : MonoBehaviour
{
    public Image powerOrbIcon;
    public Image powerOrbFillBar;

    public PowerOrb currentPowerOrb;

    public void Update()
    {
        // Nothing happens with no orb tracked, so the bar keeps its last fill until hidden.
        if (currentPowerOrb != null)
        {
            if (currentPowerOrb.timer <= 0f)
            {
                StopTrackingOrb();
                return;
            }

            // The fill is the remaining share of the charge time. For example, timer 2 with
            // totalChargeTime 8 gives 0.25.
            powerOrbFillBar.fillAmount = currentPowerOrb.timer / currentPowerOrb.totalChargeTime;
        }
    }

    public void TrackNewOrb(PowerOrb newOrb)
    {
        currentPowerOrb = newOrb;
        EnablePowerOrbTimerUI();
    }

    public void StopTrackingOrb()
    {
        currentPowerOrb = null;
        DisableAllPowerOrbTimerUI();
    }

    public void EnablePowerOrbTimerUI()
    {
        powerOrbIcon.enabled = true;
        powerOrbFillBar.enabled = true;
    }

    public void DisableAllPowerOrbTimerUI()
    {
        powerOrbIcon.enabled = false;
        powerOrbFillBar.enabled = false;
    }
}
