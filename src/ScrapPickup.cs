/*
 * Adds its scrap value to the inventory total, logs a message and destroys itself; there is no
 * cap.
 */
using UnityEngine;

public class ScrapPickup : BasePickup
{
    public int scrapValue;
    protected override void OnPickup()
    {
        GameController.Instance.pc.inventory.currentScrap += scrapValue;
        GameController.Instance.log.AddMessageToQueue("Picked up " + scrapValue +"  Scrap.");
        Destroy(gameObject);
    }
}
