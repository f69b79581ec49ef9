/*
 * Each frame, rolls the object about its local z axis toward a fixed angle set by the sign of the
 * parent PlayerMovement's horizontal move input, and eases back to zero roll with no input.
 */
using UnityEngine;
using DG.Tweening;
using Sirenix.OdinInspector;
using Sirenix.Serialization;

public class CameraTilt : MonoBehaviour
{
    private PlayerMovement playerMovement;

    Quaternion initRot;

    [SerializeField] float maxRotateAngle;
    [SerializeField] float rate;
    float lerpTimer;
    Tweener tweener;

    void Start()
    {
        initRot = transform.localRotation;
        playerMovement = GetComponentInParent<PlayerMovement>();
    }
    private void Update()
    {

        float horizAxis = playerMovement.rewiredPlayer.GetAxis("Move Horizontal");
        int direction = 0;
        if (horizAxis > 0)
        {
            direction = 1;
        }

        else if (horizAxis < 0)
        {
            direction = -1;
        }

        LerpToDirection(direction);
    }

    void LerpToDirection(int direction)
    {
        // Right input (1) targets -maxRotateAngle of roll; each frame closes deltaTime*rate of the
        // remaining gap, e.g. 0.016*10 = 16%.
        transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(transform.localEulerAngles.x, transform.localEulerAngles.y, -direction * maxRotateAngle), Time.deltaTime * rate);
    }
}
