using UnityEngine;

/// <summary>
/// Holds the Power Orb. Taking the orb out unpowers every target and gives the orb back to the
/// player. Putting it in does the reverse.
/// </summary>
public class PowerSlot : Interactable
{
    [SerializeField] protected PoweredObject[] targets = new PoweredObject[0];
    [SerializeField] protected bool initialState;
    [SerializeField] public bool powered;

    [SerializeField] protected Material inactiveMat;
    [SerializeField] protected Material activeMat;
    [SerializeField] protected Renderer r;
    [SerializeField] protected AudioSource audioSource;
    [SerializeField] protected AudioClip activateNoise;
    [SerializeField] protected AudioClip deactivateNoise;

    [SerializeField] protected GameObject powerOrbProp;
    [SerializeField] protected GameObject powerOrbPrefab;
    [SerializeField] string orbNeededMessage;

    [SerializeField] MeshRenderer wireRenderer;
    [SerializeField] Material wireUnpoweredMat;
    [SerializeField] Material wirePoweredMat;

    void Start()
    {
        base.Start();

        // Only the prop and materials follow initialState here. Each PoweredObject reads the
        // slot's powered flag in its own Start.
        powered = initialState;
        SwapPowerOrbProp();
        SwapMaterials();
    }

    public override void OnInteract(GameObject user)
    {
        base.OnInteract(user);
        // There is no power or faction check, so any user can take the orb out or put it in.
        if (powered) // If we're Powered, we should remove the orb and unpower all the connected stuff
        {
            SetSlotToUnpowered();
            GameController.Instance.log.AddMessageToQueue(interactMessage);
        }
        else if (!powered && GameController.Instance.pc.inventory.HasQuestItem("Power Orb")) // If we're not powered, and we have the Power Orb
        {
            SetSlotToPowered();
        }
        else // If we're not powered, and we don't have the Power Orb
        {
            GameController.Instance.log.AddMessageToQueue(orbNeededMessage);
        }
    }

    public void SetSlotToPowered()
    {
        // Flips rather than sets, so this must only be called while unpowered, as OnInteract does.
        powered = !powered;
        SwapPowerOrbProp(); // Display Power Orb Prop in Slot
        SwapMaterials(); // Change the materials on the wires
        if (targets.Length != 0)
        {
            foreach (PoweredObject o in targets) // Power all the connected objects
            {
                o.SetPowered();
            }
        }
        GameController.Instance.pc.inventory.GetQuestItemFromInventory("Power Orb"); // Get the Power Orb from Inventory
        // Orb timer tracking ends when the orb goes into a slot.
        GameController.Instance.ui.powerOrbTimerUI.StopTrackingOrb(); // Stop tracking the orb timer
        GameController.Instance.pc.inventory.RemoveQuestItemFromInventory("Power Orb"); // Remove the Power Orb from inventory
    }

    public void SetSlotToUnpowered()
    {
        // Flips rather than sets, so this must only be called while powered.
        powered = !powered;

        SwapPowerOrbProp(); // Remove Power Orb Prop from Slot
        SwapMaterials(); // Change the materials on the wires
        if (targets.Length != 0)
        {
            foreach (PoweredObject o in targets) // Un Power all the connected objects
            {
                o.SetUnpowered();
            }
        }
        // The orb is recreated from powerOrbPrefab, then looked up by name to record this slot on
        // its PowerOrb component. That component must be present on the prefab.
        GameController.Instance.pc.inventory.AddQuestItemToInventory(powerOrbPrefab); // Give the player back the Power Orb
        GameController.Instance.pc.inventory.GetQuestItemFromInventory("Power Orb").GetComponent<PowerOrb>().lastPowerSlot = this; // Set the last slot they removed it from
    }

    protected void SwapPowerOrbProp()
    {
        // The prop is visible exactly when the slot is powered.
        powerOrbProp.SetActive(powered);
    }

    protected void SwapMaterials()
    {
        // If this also has a visual component besides the Power Orb (ex. its a door or a light) handle this here
        if (wireRenderer != null)
        {
            wireRenderer.material = powered ? wirePoweredMat : wireUnpoweredMat;
        }
    }
}
