/*
 * Wraps an integer stamina delta that is set once by the constructor and kept private.
 */
using UnityEngine;

public class StaminaChange
{
    private int delta;

    public StaminaChange(int delta)
    {
        this.delta = delta;
    }
}
