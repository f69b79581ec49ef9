/*
 * Quest item that counts down from totalChargeTime once started. When the timer reaches zero, it
 * removes the Power Orb from the inventory and powers lastPowerSlot.
 */
using UnityEngine;

public class PowerOrb : BaseQuestItem
{
    public float timer;
    public float totalChargeTime;

    public QuestInventoryItem inventoryItem;

    public PowerSlot lastPowerSlot;

    public void Start(){
        inventoryItem = GetComponent<QuestInventoryItem>();
        timer = totalChargeTime;
        GameController.Instance.ui.powerOrbTimerUI.TrackNewOrb(this);
    }

    public void Update(){
        // Example: with totalChargeTime 10, the orb runs out 10 seconds of game time after Start;
        // paused states with a time scale of 0 stop the countdown.
        timer -= Time.deltaTime;
        if(timer <= 0) {
            GameController.Instance.pc.inventory.RemoveQuestItemFromInventory("Power Orb");
            lastPowerSlot.SetSlotToPowered();
        }
    }

}
