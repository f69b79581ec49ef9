/*
 * Highlights an object while its distance to the player lies in a band, the band being the perfect
 * parry window. Update measures the distance each frame but swaps the renderer's materials only
 * when the in-window flag changes, so the arrays are not rebuilt every frame.
 */
using UnityEngine;

public class Parryable : MonoBehaviour
{
    public MeshRenderer r;

    public Material highlightMaterial;
    public Material originalMaterial;

    public Transform playerTransform;

    public bool inPerfectWindow;
    public float distanceToPlayer;
    public float minParryDistance;
    public float maxParryDistance;

    public bool isInParryWiggleRoomWindow;
    public float totalParryWiggleRoomWindow;
    public float currentParryWiggleRoomTimer;

    void Start()
    {
        r = GetComponent<MeshRenderer>();

        // Only the first material is kept for restoring.
        originalMaterial = r.materials[0];

        playerTransform = FindObjectOfType<PlayerController>().transform;
    }

    public void Update()
    {
        if (IsPerfectParry())
        {
            if (!inPerfectWindow)
            {
                HighlightParryable();
                inPerfectWindow = true;
            }
        }
        else if (inPerfectWindow)
        {
            UnhighlightParryable();
            inPerfectWindow = false;
        }
    }

    public bool IsPerfectParry()
    {
        distanceToPlayer = Vector3.Distance(transform.position, playerTransform.position);

        // Both bounds are inclusive: with min 2 and max 4, any distance from 2 through 4 counts.
        if (distanceToPlayer <= maxParryDistance && distanceToPlayer >= minParryDistance)
        {
            return true;
        }

        return false;
    }

    public void HighlightParryable()
    {
        Material[] mats = { highlightMaterial };
        // Replaces the whole material array with a single entry.
        r.materials = mats;
    }

    public void UnhighlightParryable()
    {
        Material[] mats = { originalMaterial };
        r.materials = mats;
    }
}
