/*
 * Debug cheats read from the keyboard each frame, active only while enableDebugCheats is set. O
 * flips disableBlood, which is only written here. P reloads the player at the last altar they
 * used, through a GameController coroutine. L adds the serialized weapon and ability prefabs to
 * the player's inventory.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour
{
    public bool enableDebugCheats;
    public bool disableBlood;

    [SerializeField] GameObject pistolPrefab;
    [SerializeField] GameObject arPrefab;
    [SerializeField] GameObject shotgunPrefab;
    [SerializeField] GameObject peggleGunPrefab;
    [SerializeField] GameObject doubleJumpPrefab;
    [SerializeField] GameObject healingFlaskPrefab;

    /// <summary>
    /// Each key is tested on its own with GetKeyDown, so each action fires once per press, and
    /// several actions can fire in the same frame.
    /// </summary>
    public void Update()
    {
        if (enableDebugCheats)
        {
            if (Input.GetKeyDown(KeyCode.O))
            {
                DebugToggleBloodType();
            }

            if (Input.GetKeyDown(KeyCode.P))
            {
                DebugForceRespawnPlayer();
            }

            if (Input.GetKeyDown(KeyCode.L))
            {
                DebugGiveAllWeapons();
                DebugGiveAllAbilities();
            }
        }
    }

    void DebugToggleBloodType()
    {
        disableBlood = !disableBlood;
    }

    void DebugForceRespawnPlayer()
    {
        // The coroutine is owned by this component, so it stops if this object is disabled or
        // destroyed; the scene and the altar ID come from the player controller's last recorded
        // altar.
        StartCoroutine(GameController.Instance.LoadNewLevelViaAltar(GameController.Instance.pc.lastAltarScene, GameController.Instance.pc.lastAltarID));
    }

    void DebugGiveAllWeapons()
    {
        PlayerInventory pi = GameController.Instance.pc.inventory;
        pi.AddWeaponToInventory(arPrefab);
        pi.AddWeaponToInventory(shotgunPrefab);
        pi.AddWeaponToInventory(peggleGunPrefab);
    }

    void DebugGiveAllAbilities()
    {
        PlayerInventory pi = GameController.Instance.pc.inventory;
        pi.AddAbilityToInventory(doubleJumpPrefab);
        pi.AddAbilityToInventory(healingFlaskPrefab);
    }
}
