/*
 * Fades a trail's material toward transparent black over time. The fraction timer / trailFadeTime
 * is raised to the fifth power, so the fade stays slight early and speeds up near the end: at half
 * the fade time it is 0.5^5, about 0.03.
 */
using UnityEngine;

public class PeggleProjectileTrail : MonoBehaviour
{
    public TrailRenderer trail;
    public Material trailMat;

    public float trailFadeTime;
    public float timer;
    
    public void Start()
    {
        trail = GetComponent<TrailRenderer>();
    }

    public void Update()
    {
        timer += Time.deltaTime;

        float fadeValue = timer / trailFadeTime;

        fadeValue = fadeValue * fadeValue * fadeValue * fadeValue * fadeValue;

        trailMat = trail.material;

        Color col = trailMat.color;

        // Each frame lerps from the already faded color, so the fading compounds.
        col = Color.Lerp(col, new Color(0, 0, 0, 0), fadeValue);

        trailMat.color = col;

        trail.material = trailMat;
    }
}
