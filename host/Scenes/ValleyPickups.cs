// Part of the "Valley" scene, built in code since scene files are not written: the west column of
// pickups at x = -12 (see the layout in Valley.cs), one of each kind, each a 2 m trigger cube on
// the Ignore Raycast layer that the player walks into.
using UnityEngine;
using B = Host.Build;
using static Host.Build;

namespace Host
{
    public static partial class ValleyScene
    {
        const float PickupX = -12f;

        /// <summary>
        /// Builds the pickups in column order: each slot++ hands the next call the next slot, so
        /// the order of these calls sets each pickup's z, and inserting or moving a line shifts
        /// every later pickup by 6 m.
        /// </summary>
        static void BuildPickups()
        {
            // Slot 0 puts the first pickup at z = 10.
            int slot = 0;
            Ammo(slot++, "Light Ammo Pickup", AmmoType.AmmoTypes.Light, 20);
            Ammo(slot++, "Heavy Ammo Pickup", AmmoType.AmmoTypes.Heavy, 20);
            Ammo(slot++, "Shells Ammo Pickup", AmmoType.AmmoTypes.Shells, 10);
            Ammo(slot++, "Energy Ammo Pickup", AmmoType.AmmoTypes.Energy, 20);

            PickupCube(slot++, "Scrap Pickup").AddComponent<ScrapPickup>().scrapValue = 10;
            PickupCube(slot++, "Lumenite Pickup").AddComponent<LumenitePickup>().lumeniteValue = 2;

            ShieldPickup shield = PickupCube(slot++, "Shield Pickup").AddComponent<ShieldPickup>();
            B.Set(shield, "shieldValue", 12);
            B.Set(shield, "pickupSFX", Clip("PickupShield"));

            Item<HealthUpgradePickup>(slot++, "Health Upgrade Pickup", "Health Upgrade",
                "Health Upgrade: your maximum health is raised.", null);
            Item<WeaponPickup>(slot++, "Rifle Pickup", "Rifle",
                "Rifle: hold fire to shoot until the magazine is empty.", Prefabs.Get("Rifle"));
            Item<WeaponPickup>(slot++, "Shotgun Pickup", "Shotgun",
                "Shotgun: one shell, a spread of pellets.", Prefabs.Get("Shotgun"));
            Item<WeaponPickup>(slot++, "Peggle Gun Pickup", "Peggle Gun",
                "Peggle Gun: hold to charge, release to fire a bouncing orb.", Prefabs.Get("Peggle Gun"));
            Item<AbilityPickup>(slot++, "Double Jump Pickup", "Double Jump",
                "Double Jump: jump again while in the air.", Prefabs.Get("Double Jump"));
            Item<AbilityPickup>(slot++, "Umbral Vessel Pickup", "Umbral Vessel",
                "Umbral Vessel: press F to drink and heal. Altars refill it.", Prefabs.Get("Umbral Vessel"));
            KeyPickup key = Item<KeyPickup>(slot++, "Key Pickup", "Rusty Key",
                "Rusty Key: it opens a locked door nearby.", Prefabs.Get("Key"));
            // Uses the same constant as the locked door's keyName, so this key opens that door.
            key.keyName = LockedDoorKey;
            Item<QuestItemPickup>(slot++, "Offering Pickup", "Blackened Bone Offering",
                "Blackened Bone Offering: something might accept it.", Prefabs.Get("Blackened Bone Offering"));
            Item<OffhandPickup>(slot++, "Offhand Shield Pickup", "Offhand Shield",
                "Offhand Shield: raise it with the right mouse button.", Prefabs.Get("Offhand Shield"));
        }

        /// <summary>
        /// Slot k sits at z = 10 + 6k, e.g. slot 15 (Offhand Shield) gives (-12, 1, 100); y = 1
        /// centres the 2 m cube so its bottom rests on the ground at y = 0.
        /// </summary>
        static Vector3 PickupPosition(int slot) { return new Vector3(PickupX, 1f, 10f + 6f * slot); }

        /// <summary>A 2 m trigger cube (BasePickup requires a Collider: added first), then a renderer.</summary>
        static GameObject PickupCube(int slot, string name)
        {
            Vector3 pos = PickupPosition(slot);
            // Keyed by object name; a repeated name would overwrite the earlier position in this
            // dictionary.
            PickupSpots[name] = pos;
            GameObject go = Trigger(name, pos, new Vector3(2f, 2f, 2f));
            // The renderer is added after the trigger collider, which BasePickup requires.
            Renderer(go, name);
            return go;
        }

        static void Ammo(int slot, string name, AmmoType.AmmoTypes type, int value)
        {
            // AmmoPickup's type, amount and sound are set through B.Set, not direct assignment.
            AmmoPickup ammo = PickupCube(slot, name).AddComponent<AmmoPickup>();
            B.Set(ammo, "type", type);
            B.Set(ammo, "ammoValue", value);
            B.Set(ammo, "pickupSFX", Clip("PickupAmmo"));
        }

        /// <summary>
        /// Shared setup for ItemPickup kinds; it returns the typed component so a caller can set
        /// extra fields, as the key's keyName is.
        /// </summary>
        static T Item<T>(int slot, string objectName, string itemName, string text, GameObject prefab) where T : ItemPickup
        {
            T item = PickupCube(slot, objectName).AddComponent<T>();
            // itemName also derives the icon name: "Rusty Key" gives "Rusty KeyIcon".
            item.name = itemName;            // ItemPickup.name (the field), not the object's name
            item.pickupText = text;
            item.pickupSprite = Icon(itemName + "Icon");
            item.itemPrefab = prefab;
            // Spaces are removed for the clip name: "Peggle Gun" gives "PickupPeggleGun".
            item.pickupSFX = Clip("Pickup" + itemName.Replace(" ", ""), 1f);
            return item;
        }
    }
}
