/*
 * Flashes all four heal images together for a given number of seconds. They start hidden in Start.
 * Each call starts four coroutines that each show an image, wait, then hide it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealIndicators : MonoBehaviour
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

    public void DisplayIndicator(float length)
    {
        StartCoroutine(HealIndicatorRoutine(bottomIndicator, length));
        StartCoroutine(HealIndicatorRoutine(topIndicator, length));
        StartCoroutine(HealIndicatorRoutine(leftIndicator, length));
        StartCoroutine(HealIndicatorRoutine(rightIndicator, length));
    }

    /// <summary>
    /// When two calls overlap, the earlier coroutine's end hides the image while the later one is
    /// still waiting.
    /// </summary>
    public IEnumerator HealIndicatorRoutine(Image image, float length)
    {
        image.enabled = true;
        yield return new WaitForSeconds(length);
        image.enabled = false;
    }
}
