/*
 * Flashes directional damage images for a given number of seconds. All four start hidden in Start.
 * DisplayIndicator maps a direction to an image and runs a coroutine that shows it, waits, then
 * hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DamageIndicators : MonoBehaviour
{
    [SerializeField] private Image bottomIndicator;
    [SerializeField] private Image topIndicator;
    [SerializeField] private Image leftIndicator;
    [SerializeField] private Image rightIndicator;

    // Start is called before the first frame update
    void Start()
    {
        bottomIndicator.enabled = false;
        topIndicator.enabled = false;
        leftIndicator.enabled = false;
        rightIndicator.enabled = false;
    }

    /// <summary>
    /// All is not matched by its own case and falls to the default branch.
    /// </summary>
    public enum DamageIndicator { Bottom, Top, Left, Right, All }

    public void DisplayIndicator(DamageIndicator indicator, float length)
    {
        switch (indicator)
        {
            case DamageIndicator.Bottom:
                StartCoroutine(DamageIndicatorRoutine(bottomIndicator, length));
                break;
            case DamageIndicator.Top:
                StartCoroutine(DamageIndicatorRoutine(topIndicator, length));
                break;
            case DamageIndicator.Left:
                StartCoroutine(DamageIndicatorRoutine(leftIndicator, length));
                break;
            case DamageIndicator.Right:
                StartCoroutine(DamageIndicatorRoutine(rightIndicator, length));
                break;
            // Reached by All and by any value outside the named cases, so all four images flash
            // together.
            default:
                StartCoroutine(DamageIndicatorRoutine(bottomIndicator, length));
                StartCoroutine(DamageIndicatorRoutine(topIndicator, length));
                StartCoroutine(DamageIndicatorRoutine(leftIndicator, length));
                StartCoroutine(DamageIndicatorRoutine(rightIndicator, length));
                break;
        }
    }

    /// <summary>
    /// Each call runs on its own. If two overlap on one image, the first to finish hides it, even
    /// though the later one has time left.
    /// </summary>
    public IEnumerator DamageIndicatorRoutine(Image image, float length)
    {
        image.enabled = true;
        // Uses scaled time, so a zero timeScale holds the image on until time resumes.
        yield return new WaitForSeconds(length);
        image.enabled = false;
    }
}
