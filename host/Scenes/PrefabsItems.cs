// Prefabs built in code (prefab and asset files are not written): inventory items (abilities, the
// offhand shield, quest items, the key), world pickups (health upgrade, ammo/scrap/lumenite/shield
// drops), a DropTable asset, and the inventory list's entry.
using TMPro;
using UnityEngine;
using B = Host.Build;
using static Host.Build;
using UnityEngine.UI;

namespace Host
{
    public static partial class Prefabs
    {
        static void BuildItems()
        {
            // Abilities: found by their item's name (HasAbility, GetAbilityFromInventory).
            GameObject dj = B.Obj("Double Jump");
            DoubleJump doubleJump = dj.AddComponent<DoubleJump>();
            doubleJump.type = BaseAbility.AbilityType.DoubleJump;
            Item<AbilityInventoryItem>(dj, "Jump again while in the air.").ability = doubleJump;
            Register(dj);

            GameObject uv = B.Obj("Umbral Vessel");
            HealingFlask flask = uv.AddComponent<HealingFlask>();
            flask.type = BaseAbility.AbilityType.HealingFlask;
            B.Set(flask, "maxUses", 3);
            flask.healAmount = 25;
            flask.uses = 3;
            Item<AbilityInventoryItem>(uv, "A flask of dark water. Drink it to heal. Altars refill it.").ability = flask;
            Register(uv);

            // Offhand shield: raised by UseOffhandItem; its trigger, tagged Shield, turns enemy
            // projectiles back and blocks splash damage. It sits in front of its container (1.5 m
            // ahead of the player); the trigger is as deep as its reach, 0.6 to 3 m ahead, so a
            // shot already inside when it is raised is met on the next step.
            GameObject sh = B.Obj("Offhand Shield");
            sh.tag = "Shield";
            sh.layer = ShieldLayer;
            sh.transform.localPosition = new Vector3(0f, 0f, 1f);
            BoxCollider shCol = sh.AddComponent<BoxCollider>();
            shCol.isTrigger = true;
            shCol.center = new Vector3(0f, 0f, 0.3f);
            shCol.size = new Vector3(1.5f, 2f, 2.4f);
            OffhandShield shield = sh.AddComponent<OffhandShield>();
            shield.shieldActivationDuration = 1f;
            shield.energyDeductionPerUse = 25;
            shield.shieldCollider = shCol;
            GameObject shMesh = B.Obj("ShieldMesh", sh.transform);
            shield.shieldRenderer = Renderer(shMesh, "Shield");
            Item<OffhandInventoryItem>(sh, "A light shield. Raise it to turn back enemy shots; time it well to send them back at the shooter.").offhand = shield;
            Register(sh);

            // Quest items: found by their item's name (HasQuestItem, RemoveQuestItemFromInventory).
            GameObject orb = B.Obj("Power Orb");
            PowerOrb powerOrb = orb.AddComponent<PowerOrb>();
            powerOrb.totalChargeTime = 30f;
            powerOrb.inventoryItem = Item<QuestInventoryItem>(orb, "A humming orb of stored power. Its charge runs out if it is kept out of a slot too long.");
            Register(orb);

            GameObject bone = B.Obj("Blackened Bone Offering");
            bone.AddComponent<BaseQuestItem>();
            Item<QuestInventoryItem>(bone, "A charred bone. Something might accept it as an offering.");
            Register(bone);

            // Key: KeyPickup sets keyName on the instance.
            GameObject key = B.Obj("Key");
            Key k = key.AddComponent<Key>();
            k.inventoryItem = Item<KeyInventoryItem>(key, "A key. It opens a locked door somewhere.");
            Register(key);
        }

        /// <summary>Adds the inventory item, named as its object (BaseInventoryItem.name, the field the inventory looks up).</summary>
        static T Item<T>(GameObject go, string description) where T : BaseInventoryItem
        {
            T item = go.AddComponent<T>();
            item.name = go.name;
            item.description = description;
            item.icon = Icon(go.name + "Icon");
            return item;
        }

        static void BuildPickups()
        {
            // Health upgrade, spawned by the OfferingBowl: raises MaxHealth and shows the pop-up.
            GameObject hu = MakePickup("Health Upgrade Pickup", false);
            HealthUpgradePickup hup = hu.AddComponent<HealthUpgradePickup>();
            hup.name = "Health Upgrade";
            hup.pickupText = "Health Upgrade: your maximum health is raised.";
            hup.pickupSprite = Icon("HealthUpgradeIcon");
            hup.pickupSFX = Clip("PickupHealthUpgrade", 1f);
            Register(hu);

            // Drops (DropItemOnDeath pushes them up with its Rigidbody; they fall to the ground).
            Register(MakeAmmoDrop("Light Ammo Drop", AmmoType.AmmoTypes.Light, 20));
            Register(MakeAmmoDrop("Heavy Ammo Drop", AmmoType.AmmoTypes.Heavy, 20));
            Register(MakeAmmoDrop("Shells Ammo Drop", AmmoType.AmmoTypes.Shells, 10));
            Register(MakeAmmoDrop("Energy Ammo Drop", AmmoType.AmmoTypes.Energy, 20));

            GameObject scrap = MakePickup("Scrap Drop", true);
            scrap.AddComponent<ScrapPickup>().scrapValue = 5;
            Register(scrap);

            GameObject lum = MakePickup("Lumenite Drop", true);
            lum.AddComponent<LumenitePickup>().lumeniteValue = 1;
            Register(lum);

            GameObject shieldDrop = MakePickup("Shield Pickup", true);
            ShieldPickup sp = shieldDrop.AddComponent<ShieldPickup>();
            B.Set(sp, "shieldValue", 12);
            B.Set(sp, "pickupSFX", Clip("PickupShield", 0.5f));
            Register(shieldDrop);
        }

        static GameObject MakeAmmoDrop(string name, AmmoType.AmmoTypes type, int value)
        {
            GameObject go = MakePickup(name, true);
            AmmoPickup ap = go.AddComponent<AmmoPickup>();
            B.Set(ap, "type", type);
            B.Set(ap, "ammoValue", value);
            B.Set(ap, "pickupSFX", Clip("PickupAmmo", 0.5f));
            return go;
        }

        /// <summary>
        /// A pickup: a trigger collider (walked into by the player), a renderer, and for drops a
        /// Rigidbody with gravity and a small solid child collider to land on. It is on the Ignore Raycast layer so shots pass it.
        /// </summary>
        static GameObject MakePickup(string name, bool falls)
        {
            GameObject go = B.Obj(name);
            go.layer = IgnoreRaycastLayer;
            BoxCollider col = go.AddComponent<BoxCollider>();
            col.isTrigger = true;
            col.size = new Vector3(0.6f, 0.6f, 0.6f);
            Renderer(go, name);
            if (falls)
            {
                // The Rigidbody falls with the small solid "Body" (a trigger alone falls through
                // the ground); the larger trigger on the root still meets the player first.
                Rigidbody rb = go.AddComponent<Rigidbody>();
                rb.useGravity = true;
                col.size = new Vector3(1f, 1f, 1f);
                GameObject body = B.Obj("Body", go.transform);
                body.layer = IgnoreRaycastLayer;
                body.AddComponent<BoxCollider>().size = new Vector3(0.25f, 0.25f, 0.25f);
            }
            return go;
        }

        /// <summary>A new drop table for DropItemOnDeath: mostly ammo, some scrap, a little lumenite.</summary>
        public static DropTable NewDropTable()
        {
            DropTable table = B.Data<DropTable>();
            table.name = "EnemyDropTable";
            table.dropTable = new DropTableEntry[]
            {
                new DropTableEntry(Get("Light Ammo Drop"), 3),
                new DropTableEntry(Get("Shells Ammo Drop"), 2),
                new DropTableEntry(Get("Scrap Drop"), 3),
                new DropTableEntry(Get("Lumenite Drop"), 1),
            };
            return table;
        }

        static void BuildUI()
        {
            // The inventory list's entry, for SimpleObjectPool.prefab: a button with an icon and a
            // label (ItemEntryUI.Setup fills both).
            GameObject entry = B.Obj("Item Entry");
            Image background = entry.AddComponent<Image>();
            background.sprite = Icon("ItemEntryBackground");
            Button button = entry.AddComponent<Button>();
            ItemEntryUI ui = entry.AddComponent<ItemEntryUI>();
            ui.button = button;
            GameObject iconObj = B.Obj("Icon", entry.transform);
            ui.icon = iconObj.AddComponent<Image>();
            GameObject labelObj = B.Obj("Label", entry.transform);
            ui.label = labelObj.AddComponent<TextMeshProUGUI>();
            Register(entry);
        }
    }
}
