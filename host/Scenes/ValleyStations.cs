// Part of the "Valley" scene, built in code since scene files are not written: the east column of
// things to interact with (NPC, sign, doors, switches, force fields, power slot, offering bowl,
// altar); coordinates in Valley.cs. Each stands on the ground, 2.5 m tall, so the interact ray
// from the camera (1.75 m up) meets it; the player stands 2.5 m south of it facing +z.
using System.Collections.Generic;
using UnityEngine;
using B = Host.Build;
using static Host.Build;

namespace Host
{
    public static partial class ValleyScene
    {
        public const string LockedDoorKey = "Rusty Key";

        static void BuildStations()
        {
            BuildNpc();
            BuildSign();

            SlidingDoor locked = Door("Locked Door", new Vector3(12f, 1.5f, 30f), Factions.Faction.Player);
            locked.locked = true;
            locked.keyName = LockedDoorKey;
            // Wall pieces either side (just behind the door, so the open door in front of one is still
            // what the interact ray meets), so the door closes a gap.
            Solid("Locked Door Wall West", new Vector3(8.5f, 1.5f, 30.4f), new Vector3(4f, 3f, 0.3f), "Stone");
            Solid("Locked Door Wall East", new Vector3(15.5f, 1.5f, 30.4f), new Vector3(4f, 3f, 0.3f), "Stone");

            // One-time switch -> a door that goes back to closed after 3 s.
            SlidingDoor oneTimeDoor = Door("One-Time Door", new Vector3(18f, 1.5f, 42f), Factions.Faction.All);
            B.Set(oneTimeDoor, "returnToInitialState", true);
            B.Set(oneTimeDoor, "returnTime", 3f);
            OneTimeSwitchInteractable oneTime = Switch<OneTimeSwitchInteractable>("One-Time Switch", 42f);
            oneTime.interactMessage = "Somewhere, a door grinds open.";
            B.Set(oneTime, "targets", new GameObject[] { oneTimeDoor.gameObject });

            // Toggle switch -> force field A (on at start, no return timer). E on the field works too.
            ForceField fieldA = Field("Force Field A", new Vector3(18f, 1.5f, 54f), false);
            ToggleSwitchInteractable toggle = Switch<ToggleSwitchInteractable>("Toggle Switch", 54f);
            B.Set(toggle, "targets", new GameObject[] { fieldA.gameObject });

            // Multi-stage switch: stage 0 the door, stage 1 force field B (returns after 5 s), stage 2 both.
            SlidingDoor multiDoor = Door("Multi-Stage Door", new Vector3(18f, 1.5f, 66f), Factions.Faction.All);
            ForceField fieldB = Field("Force Field B", new Vector3(24f, 1.5f, 66f), true);
            MultiStageSwitchInteractable multi = Station<MultiStageSwitchInteractable>("Multi-Stage Switch",
                new Vector3(12f, 0f, 66f), new Vector3(0.6f, 2.5f, 0.6f), "Switch", Factions.Faction.Player);
            B.Set(multi, "stages", new List<SwitchStage>
            {
                new SwitchStage { targets = new GameObject[] { multiDoor.gameObject } },
                new SwitchStage { targets = new GameObject[] { fieldB.gameObject } },
                new SwitchStage { targets = new GameObject[] { multiDoor.gameObject, fieldB.gameObject } },
            });
            B.Set(multi, "initialState", 0);

            BuildPower(toggle);
            BuildOfferingBowl();
            BuildAltar();
        }

        static T Station<T>(string name, Vector3 basePos, Vector3 size, string prompt, Factions.Faction usableBy) where T : Interactable
        {
            GameObject go = B.Obj(name, basePos);
            BoxCollider col = go.AddComponent<BoxCollider>();
            col.center = new Vector3(0f, size.y / 2f, 0f);
            col.size = size;
            Renderer(go, name);
            T it = go.AddComponent<T>();
            it.promptText = prompt;
            it.usableBy = usableBy;
            return it;
        }

        static void BuildNpc()
        {
            NPC npc = Station<NPC>("Old Miner", new Vector3(12f, 0f, 10f), new Vector3(1f, 2.5f, 1f), "Talk", Factions.Faction.Player);
            npc.interactCooldownTime = 2f;
            DialogueData data = B.Data<DialogueData>();
            data.id = "valley_old_miner";
            data.name = "Old Miner";           // DialogueData.name (the field the dialogue panel shows)
            data.sentences = new string[]
            {
                "Welcome to the valley, stranger. Not many come down the old road any more.",
                "$wave The miner raises his lamp in greeting.",
                "Mind the ledge to the west: the drop is long, and the ground is hard.",
            };
            npc.dialogue = data;
        }

        static void BuildSign()
        {
            GameObject sign = Solid("Signpost", new Vector3(12f, 1.25f, 20f), new Vector3(1.5f, 2.5f, 0.3f), "Wood");
            sign.AddComponent<ReadableSign>().text = "North: the Outskirts. West: the old lift. East: keep out.";
        }

        /// <summary>A closed sliding door (the child of a frame at its place) that slides 3 m to +x
        /// over 1 s. ObjectMaterialToggle comes first, so its Start (initial material) runs before
        /// SlidingDoor.Start (locked material).</summary>
        static SlidingDoor Door(string name, Vector3 center, Factions.Faction usableBy)
        {
            GameObject go = B.Obj(name, B.Obj(name + " Frame", center).transform);
            BoxCollider col = go.AddComponent<BoxCollider>();
            col.size = new Vector3(3f, 3f, 0.3f);
            Material doorMat = Mat("Door");
            go.AddComponent<MeshRenderer>().material = doorMat;
            ObjectMaterialToggle toggle = go.AddComponent<ObjectMaterialToggle>();
            toggle.mat1 = doorMat;
            toggle.mat2 = Mat("Door Locked");
            AudioSource audio = Audio(go);
            SlidingDoor door = go.AddComponent<SlidingDoor>();
            door.promptText = "Open";
            door.usableBy = usableBy;
            door.audioSource = audio;
            door.moveClip = Clip("Door Slide", 1f);
            door.matToggle = toggle;
            B.Set(door, "initialState", SlidingDoor.State.Closed);
            B.Set(door, "state", SlidingDoor.State.Closed);
            B.Set(door, "closedPos", Vector3.zero);
            B.Set(door, "openPos", new Vector3(3f, 0f, 0f));
            B.Set(door, "col", col);
            B.Set(door, "totalLerpTime", 1f);
            B.Set(door, "returnTime", 3f);
            return door;
        }

        /// <summary>A switch post at (12, 0, z), used by the Player faction; its targets take any user.</summary>
        static T Switch<T>(string name, float z) where T : BaseSwitchInteractable
        {
            T sw = Station<T>(name, new Vector3(12f, 0f, z), new Vector3(0.6f, 2.5f, 0.6f), "Switch", Factions.Faction.Player);
            B.Set(sw, "inactiveMat", Mat("Switch Off"));
            B.Set(sw, "activeMat", Mat("Switch On"));
            B.Set(sw, "r", sw.GetComponent<Renderer>());
            B.Set(sw, "audioSource", Audio(sw.gameObject));
            B.Set(sw, "activateNoise", Clip("Switch Click", 0.3f));
            return sw;
        }

        /// <summary>A force field panel (on at start: collider and renderer enabled, humming),
        /// usable by anyone (the player's E or a switch), with scrolling UVs on its renderer.</summary>
        static ForceField Field(string name, Vector3 center, bool returns)
        {
            GameObject go = B.Obj(name, center);
            BoxCollider col = go.AddComponent<BoxCollider>();
            col.size = new Vector3(4f, 3f, 0.5f);
            MeshRenderer r = Renderer(go, "Force Field");
            go.AddComponent<ScrollingUVs>();
            ForceField field = go.AddComponent<ForceField>();
            field.promptText = "Force Field";
            field.usableBy = Factions.Faction.All;
            B.Set(field, "initialState", true);
            B.Set(field, "active", true);
            B.Set(field, "returnToInitialState", returns);
            B.Set(field, "returnTime", 5f);
            B.Set(field, "col", col);
            B.Set(field, "r", r);
            B.Set(field, "audioSource", Audio(go, null, true));
            B.Set(field, "humSFX", Clip("Force Field Hum", 2f));
            return field;
        }

        static void BuildPower(ToggleSwitchInteractable toggle)
        {
            PowerSlot slot = Station<PowerSlot>("Power Slot", new Vector3(12f, 0f, 78f), new Vector3(1f, 2.5f, 1f), "Power Slot", Factions.Faction.Player);
            slot.interactMessage = "You take the Power Orb out of the slot.";
            GameObject prop = B.Obj("Power Orb Prop", new Vector3(12f, 1.75f, 77.4f), slot.transform);
            Renderer(prop, "Power Orb");
            MeshRenderer wire = Renderer(B.Obj("Power Wire", new Vector3(15f, 0.05f, 78f), slot.transform), "Wire");
            B.Set(slot, "initialState", true);
            slot.powered = true;                 // also read by PoweredObject.Start
            B.Set(slot, "inactiveMat", Mat("Slot Off"));
            B.Set(slot, "activeMat", Mat("Slot On"));
            B.Set(slot, "wireRenderer", wire);
            B.Set(slot, "wireUnpoweredMat", Mat("Wire Unpowered"));
            B.Set(slot, "wirePoweredMat", Mat("Wire Powered"));
            B.Set(slot, "audioSource", Audio(slot.gameObject));
            B.Set(slot, "activateNoise", Clip("Power On", 0.5f));
            B.Set(slot, "powerOrbProp", prop);
            B.Set(slot, "powerOrbPrefab", Prefabs.Get("Power Orb"));
            B.Set(slot, "orbNeededMessage", "The slot is empty. It needs a Power Orb.");

            // A door that needs the slot's power (PoweredObject on it: Interactable.Start sets requiresPower).
            SlidingDoor door = Door("Powered Door", new Vector3(18f, 1.5f, 78f), Factions.Faction.Player);
            door.unpoweredMessage = "The door is dead. It has no power.";
            PoweredObject po = door.gameObject.AddComponent<PoweredObject>();
            po.poweringSlot = slot;
            po.powered = true;
            // The toggle switch runs on the slot's power too (its unpoweredMessage while the orb is out).
            toggle.unpoweredMessage = "The switch is dead. It has no power.";
            PoweredObject switchPower = toggle.gameObject.AddComponent<PoweredObject>();
            switchPower.poweringSlot = slot;
            B.Set(slot, "targets", new PoweredObject[] { po, switchPower });
        }

        static void BuildOfferingBowl()
        {
            OfferingBowl bowl = Station<OfferingBowl>("Offering Bowl", new Vector3(12f, 0f, 90f), new Vector3(1.2f, 2.5f, 1.2f), "Offering Bowl", Factions.Faction.Player);
            bowl.offeringAcceptedString = "The bowl accepts your offering. Something rises from the ashes.";
            bowl.offeringNotAcceptedString = "The bowl is empty and cold. It waits for an offering.";
            bowl.healthUpgradePrefab = Prefabs.Get("Health Upgrade Pickup");
            bowl.spawnPoint = B.Obj("Offering Spawn Point", OfferingSpawn, bowl.transform).transform;
            bowl.spawnPoint.position = OfferingSpawn;
        }

        static void BuildAltar()
        {
            Altar altar = Station<Altar>("Altar", new Vector3(12f, 0f, 102f), new Vector3(2f, 2.5f, 1f), "Pray", Factions.Faction.Player);
            altar.id = "valley_altar";
            altar.interactMessage = "You kneel at the altar. Your wounds close and the valley stirs.";
            Animator anim = altar.gameObject.AddComponent<Animator>();
            anim.AddState("Idle", 0f);
            anim.AddState("Activated", 0f);
            GameObject spawn = B.Obj("PlayerSpawnPoint altar", altar.transform);
            spawn.transform.position = AltarSpot;
            spawn.AddComponent<PlayerSpawnPoint>().id = "altar";
        }
    }
}
