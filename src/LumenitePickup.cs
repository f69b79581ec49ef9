/*
 * Adds its lumenite value to the inventory total, logs a message and destroys itself; there is no
 * capacity check.
 */
using UnityEngine;

public class LumenitePickup : BasePickup
{
    public int lumeniteValue;
    protected override void OnPickup()
    {
        GameController.Instance.pc.inventory.currentLumenite += lumeniteValue;
        GameController.Instance.log.AddMessageToQueue("Picked up " + lumeniteValue +"  Lumenite.");
        Destroy(gameObject);
    }
}
