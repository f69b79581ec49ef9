/*
 * Holds a powered flag copied from poweringSlot in Start, after which the slot sets it through
 * SetPowered and SetUnpowered.
 */
using UnityEngine;

public class PoweredObject : MonoBehaviour
{
    public PowerSlot poweringSlot;
    public bool powered;

    private void Start()
    {
        if (poweringSlot.powered)
        {
            SetPowered();
        }
        else
        {
            SetUnpowered();
        }
    }

    public void SetPowered()
    {
        powered = true;
    }

    public void SetUnpowered()
    {
        powered = false;
    }
}
