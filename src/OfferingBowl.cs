/*
 * Trades the "Blackened Bone Offering" quest item for a health upgrade spawned at spawnPoint, or
 * logs a refusal when the player lacks it.
 */
using UnityEngine;

public class OfferingBowl : Interactable
{
    public string offeringAcceptedString;
    public string offeringNotAcceptedString;

    public GameObject healthUpgradePrefab;
    public Transform spawnPoint;

    public override void OnInteract(GameObject user)
    {
        if (GameController.Instance.pc.inventory.HasQuestItem("Blackened Bone Offering"))
        {
            GameController.Instance.log.AddMessageToQueue(offeringAcceptedString);
            GameController.Instance.pc.inventory.RemoveQuestItemFromInventory("Blackened Bone Offering");
            Instantiate(healthUpgradePrefab, spawnPoint.position, Quaternion.identity);
        }
        else
        {
            GameController.Instance.log.AddMessageToQueue(offeringNotAcceptedString);
        }
    }
}
