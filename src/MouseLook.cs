/*
 * Rotates the object from Rewired player 0's look axes in LateUpdate. With MouseX it yaws the
 * object incrementally. With MouseY it keeps an accumulated pitch clamped between minimumVert and
 * maximumVert and overwrites the local rotation with it.
 */
using UnityEngine;
using Rewired;

public class MouseLook : MonoBehaviour
{

    public enum RotationAxis
    {
        MouseX = 1,
        MouseY = 2
    }
    public RotationAxis axes = RotationAxis.MouseX; //horizontal by default, but can be switched on inspector .
    public float minimumVert = -45.0F;
    public float maximumVert = 45.0F;
    public float sensHorizontal = 10.0F;
    public float sensVertical = 10.0F;
    public float _rotationX = 0.0F; //vertical rotation var
    public Rewired.Player player;

    private void Awake()
    {
        player = ReInput.players.GetPlayer(0); //rewired player id 0
    }
    private void LateUpdate()
    {
        if (axes == RotationAxis.MouseX)
        {
            transform.Rotate(0, player.GetAxis("Look Horizontal") * sensHorizontal * Time.deltaTime, 0);
        }
        else if (axes == RotationAxis.MouseY)
        {
            // Subtracting makes positive look input pitch upward, since a negative x rotation
            // tilts up in Unity.
            _rotationX -= player.GetAxis("Look Vertical") * sensVertical * Time.deltaTime;
            _rotationX = Mathf.Clamp(_rotationX, minimumVert, maximumVert); //clamp vertical rotation between the limits

            transform.localRotation = Quaternion.Euler(_rotationX, 0, 0);
        }    
    }
}
