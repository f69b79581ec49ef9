/*
 * Shows a muzzle flash object with a randomly chosen material for a set time. FlashSingle picks
 * the material, restarts the timer and activates the object. Update keeps counting and deactivates
 * the object once the timer passes the requested length.
 */
using UnityEngine;

public class MuzzleFlash : MonoBehaviour
{
    public Material[] flashSprites;

    public GameObject muzzleFlash;
    public MeshRenderer muzzleRenderer;

    BaseWeapon owner;

    float flashTimer;
    float totalFlashTime;
    
    void Start()
    {        
        muzzleRenderer = muzzleFlash.GetComponent<MeshRenderer>();
        muzzleFlash.SetActive(false);
    }

    void Update()
    {       
        flashTimer += Time.deltaTime;

        // This also runs every frame after the flash has ended, which only keeps the object
        // inactive.
        if (flashTimer > totalFlashTime)
        {
            EndFlash();
        }        
    }

    public void FlashSingle(float flashLength)
    {
        int rangeValue = Random.Range(0, flashSprites.Length);

        muzzleRenderer.material = flashSprites[rangeValue];

        totalFlashTime = flashLength;
        flashTimer = 0f;

        muzzleFlash.SetActive(true);
    }

    public void EndFlash()
    {
        muzzleFlash.SetActive(false);
    }
}
