/*
 * Holds the player's jump, pain and shield-pain clips and the AudioSource that plays them.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class PlayerAudio : MonoBehaviour
{
    //Assign AudioSource and Clips
    public AudioSource audioSource;

    [Title("Player Sounds")]
    public AudioClip jumpSFX;
    public AudioClip painSFX;
    public AudioClip shieldPainSFX;
    private void Start()
    {
        // Replaces any Inspector-assigned source with this GameObject's AudioSource, leaving null
        // if none is attached.
        audioSource = GetComponent<AudioSource>();
    }
}
