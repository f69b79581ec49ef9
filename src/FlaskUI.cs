/*
 * Shows one pip per use of the assigned healing flask. Setting a flask or enabling the UI recounts
 * the pips, and disabling hides them all.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlaskUI : MonoBehaviour
{
    [SerializeField] private Image[] pips;
    public bool active { get; private set; }

    private HealingFlask flask;

    public void DisableAllFlaskPips()
    {
        foreach (Image flaskPip in pips)
        {
            flaskPip.enabled = false;
        }
    }

    public void DisableAllFlaskUI()
    {
        active = false;
        DisableAllFlaskPips();
    }

    public void EnableFlaskUI()
    {
        active = true;
        UpdateNumberOfFlaskPips();
    }

    public void UpdateNumberOfFlaskPips()
    {
        // With no flask assigned, the pips are cleared and none are lit.
        if (!flask)
        {
            DisableAllFlaskPips();
            return;
        }

        DisableAllFlaskPips();
        
        int flaskMax = flask.uses;

        // The count comes from flask.uses and must not exceed pips.Length, or indexing throws. For
        // example, 3 uses lights pips 0 to 2.
        for (int i = 0; i < flaskMax; i++)
        {
            pips[i].enabled = true;
        }
    }

    public void SetFlaskInstance(HealingFlask healingFlask)
    {
        flask = healingFlask;
        UpdateNumberOfFlaskPips();
    }
}
