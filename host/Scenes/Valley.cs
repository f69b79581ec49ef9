// The "Valley" scene (the first level), built in code since scene files are not written. The
// partial files ValleyPickups.cs, ValleyStations.cs, ValleyHeights.cs and ValleyEnemies.cs hold
// its parts; this file holds the layout, the ground, walls, spawn point, triggers and the Level.
//
// Layout (metres; ground top at y = 0; +z is "north", the player's facing at spawn). A standing
// spot is where the player's transform goes (capsule centre, 1.05 above the floor it stands on);
// "facing +z" spots have their station 2.5 m ahead, inside the interact ray's reach.
//   Spawn "default"           (0, 1.05, 0), facing +z. The avenue runs north along x = 0.
//   Lookout (-4, 2, 0): an empty object with SimpleSmoothMouseLook (no collider).
//   Avenue triggers (8 m wide across x = 0): location z = 20, message z = 35, music z = 50
//     (plays the "Valley Ambience" clip), music stop z = 120 (no track: stops the music).
//   Transition zone to "Outskirts": (0, 2, 140), 8 x 4 x 2; its landmark (0, 0, 140).
//   West column, pickups at x = -12 (2 m trigger cubes centred at y = 1), z = 10 + 6 k:
//     10 Light ammo, 16 Heavy ammo, 22 Shells ammo, 28 Energy ammo, 34 Scrap, 40 Lumenite,
//     46 Shield, 52 Health upgrade, 58 Rifle, 64 Shotgun, 70 Peggle Gun, 76 Double Jump,
//     82 Umbral Vessel, 88 Key ("Rusty Key"), 94 Blackened Bone Offering, 100 Offhand Shield.
//     Walk in from the avenue with A (strafe west) along that z, or teleport to (-12, 1.05, z - 3)
//     and hold W.
//   East column, interact stations at x = 12 (objects 2.5 m tall), stand at (x, 1.05, z - 2.5)
//   facing +z:  NPC z = 10, ReadableSign z = 20, locked SlidingDoor z = 30 (key "Rusty Key"),
//     one-time switch z = 42 (-> door at (18, 1.5, 42)), toggle switch z = 54 (-> force field A
//     at (18, 1.5, 54); powered by the PowerSlot), multi-stage switch z = 66 (stages: door at (18, 1.5, 66); force field
//     B at (24, 1.5, 66); both), PowerSlot (holding the Power Orb) z = 78 (-> powered door at
//     (18, 1.5, 78)), OfferingBowl z = 90 (spawns its health upgrade at (16, 1, 90)),
//     Altar z = 102 (its PlayerSpawnPoint "altar" at (12, 1.05, 99.5)).
//     Door, field and powered-door stands are at (x, 1.05, z - 2.5) too. Doors slide 3 m to +x
//     over 1 s, so an open door is faced (to close it) from (x + 3, 1.05, z - 2.5).
//   West heights: platform x -44..-34, z 30..50, top y = LedgeHeight (100: see
//     LedgeHeight for why).
//     Ladder trigger on its west face (x -45.5..-44, z 38..42, up to LedgeHeight + 0.5); stand at (-47, 1.05, 40) facing
//     +x, pitch the camera up (mouse DY > 0) and hold W to climb (ClimbingMovementState climbs
//     up when looking up, whichever way the player faces). Elevator 4 x 4 at (-39, 0, 27.9) lowered, raised to
//     y = LedgeHeight; step on it from (-39, 1.05, 22) with W. Fall-damage spot on the platform
//     (-39, LedgeHeight + 1.05, 48) facing +z: W walks off the north edge, a 100 m drop.
//   East enemy arena, three walled cells (walls at x = 40, 50, 60, 70, z = 10 and 40; a 3 m gap
//   in the south wall at each cell's centre), enemies at z = 35 facing -z:
//     ranged (45, 1, 35): in sight from RangedSpot (45, 1.05, 25); hidden from
//       RangedCoverSpot (38, 1.05, 25) by the wall at x = 40.
//     rocket (55, 1, 35): in sight from RocketSpot (55, 1.05, 25).
//     melee  (65, 1, 35): MeleeSpot (65, 1.05, 33.3) is inside its hit box.
//   Nothing in the arena can see the spawn, the avenue or the columns.
// Layers: every trigger volume is on layer 2 (Ignore Raycast), so the interact ray, shots,
// ground checks and enemy sight pass through them; solid things are on layer 0.
using System.Collections.Generic;
using UnityEngine;
using B = Host.Build;
using static Host.Build;

namespace Host
{
    public static partial class ValleyScene
    {
        // The drop must be long: PlayerMovement counts fallDamageTracker up by 20/s of falling and hurts
        // only past 35 (1.75 s), and each fixed step the movement states move the controller by the
        // velocity three times (Move, AddGravity, Move again); with gravity -20 that is ~94 m.
        public const float LedgeHeight = 100f;

        // Standing spots (see the layout above), for tests and for teleporting the player.
        public static readonly Vector3 SpawnSpot = new Vector3(0f, 1.05f, 0f);
        public static readonly Vector3 NpcSpot = new Vector3(12f, 1.05f, 7.5f);
        public static readonly Vector3 SignSpot = new Vector3(12f, 1.05f, 17.5f);
        public static readonly Vector3 LockedDoorSpot = new Vector3(12f, 1.05f, 27.5f);
        public static readonly Vector3 OneTimeSwitchSpot = new Vector3(12f, 1.05f, 39.5f);
        public static readonly Vector3 OneTimeDoorSpot = new Vector3(18f, 1.05f, 39.5f);
        public static readonly Vector3 ToggleSwitchSpot = new Vector3(12f, 1.05f, 51.5f);
        public static readonly Vector3 ForceFieldSpot = new Vector3(18f, 1.05f, 51.5f);
        public static readonly Vector3 MultiSwitchSpot = new Vector3(12f, 1.05f, 63.5f);
        public static readonly Vector3 MultiDoorSpot = new Vector3(18f, 1.05f, 63.5f);
        public static readonly Vector3 ForceFieldBSpot = new Vector3(24f, 1.05f, 63.5f);
        public static readonly Vector3 PowerSlotSpot = new Vector3(12f, 1.05f, 75.5f);
        public static readonly Vector3 PoweredDoorSpot = new Vector3(18f, 1.05f, 75.5f);
        public static readonly Vector3 OfferingBowlSpot = new Vector3(12f, 1.05f, 87.5f);
        public static readonly Vector3 OfferingSpawn = new Vector3(16f, 1f, 90f);
        public static readonly Vector3 AltarSpot = new Vector3(12f, 1.05f, 99.5f);
        public static readonly Vector3 LadderSpot = new Vector3(-47f, 1.05f, 40f);
        public static readonly Vector3 ElevatorSpot = new Vector3(-39f, 1.05f, 22f);
        public static readonly Vector3 FallSpot = new Vector3(-39f, LedgeHeight + 1.05f, 48f);
        public static readonly Vector3 RangedSpot = new Vector3(45f, 1.05f, 25f);
        public static readonly Vector3 RangedCoverSpot = new Vector3(38f, 1.05f, 25f);
        public static readonly Vector3 RocketSpot = new Vector3(55f, 1.05f, 25f);
        public static readonly Vector3 MeleeSpot = new Vector3(65f, 1.05f, 33.3f);
        public static readonly Vector3 TransitionSpot = new Vector3(0f, 1.05f, 135f);

        /// <summary>Pickup positions by pickup object name (the trigger cube's centre).</summary>
        public static readonly Dictionary<string, Vector3> PickupSpots = new Dictionary<string, Vector3>();

        public static void Build()
        {
            BuildGround();
            BuildSpawnAndTriggers();
            BuildPickups();
            BuildStations();
            BuildHeights();
            BuildEnemies();
            BuildLevel();
        }

        static void BuildGround()
        {
            Solid("Ground", new Vector3(0f, -0.5f, 60f), new Vector3(160f, 1f, 180f), "Grass");
            Solid("Wall North", new Vector3(0f, 3f, 150.25f), new Vector3(160f, 6f, 0.5f), "Rock");
            Solid("Wall South", new Vector3(0f, 3f, -30.25f), new Vector3(160f, 6f, 0.5f), "Rock");
            Solid("Wall East", new Vector3(80.25f, 3f, 60f), new Vector3(0.5f, 6f, 180f), "Rock");
            Solid("Wall West", new Vector3(-80.25f, 3f, 60f), new Vector3(0.5f, 6f, 180f), "Rock");
        }

        static void BuildSpawnAndTriggers()
        {
            GameObject spawn = B.Obj("PlayerSpawnPoint default", SpawnSpot);
            spawn.AddComponent<PlayerSpawnPoint>().id = "default";

            GameObject loc = Trigger("Location Trigger", new Vector3(0f, 2f, 20f), new Vector3(8f, 4f, 2f));
            loc.AddComponent<LocationNameTrigger>().text = "The Valley";

            GameObject msg = Trigger("Message Trigger", new Vector3(0f, 2f, 35f), new Vector3(8f, 4f, 2f));
            msg.AddComponent<MessageTrigger>().text = "The wind carries the smell of smoke from the north.";

            GameObject music = Trigger("Music Trigger", new Vector3(0f, 2f, 50f), new Vector3(8f, 4f, 2f));
            MusicTrigger mt = music.AddComponent<MusicTrigger>();
            mt.songName = "";   // empty: plays musicTrack (a set songName must be a MusicManager trackList key)
            mt.musicTrack = Clip("Valley Ambience", 120f);

            // With neither a songName nor a musicTrack, entering stops the music.
            GameObject silence = Trigger("Music Stop Trigger", new Vector3(0f, 2f, 120f), new Vector3(8f, 4f, 2f));
            silence.AddComponent<MusicTrigger>().songName = "";

            // A lookout head beside the spawn, turned by the mouse (SimpleSmoothMouseLook).
            B.Obj("Lookout", new Vector3(-4f, 2f, 0f)).AddComponent<SimpleSmoothMouseLook>();
        }

        static void BuildLevel()
        {
            GameObject zoneObj = Trigger("Transition Zone to Outskirts", new Vector3(0f, 2f, 140f), new Vector3(8f, 4f, 2f));
            LevelTransitionZone zone = zoneObj.AddComponent<LevelTransitionZone>();
            zone.toLevelID = "Outskirts";
            zone.fromLevelID = "Valley";
            zone.landmarkPoint = B.Obj("Landmark Outskirts", new Vector3(0f, 0f, 140f)).transform;

            GameObject levelObj = B.Obj("Level");
            levelObj.AddComponent<Level>().transitionZones = new LevelTransitionZone[] { zone };
        }

        // ---- helpers shared by the Valley and Outskirts builders ----

        /// <summary>A static solid box (layer 0): object at centre, BoxCollider of that size, a renderer.</summary>
        internal static GameObject Solid(string name, Vector3 center, Vector3 size, string material, Transform parent = null)
        {
            GameObject go = B.Obj(name, center, parent);
            BoxCollider col = go.AddComponent<BoxCollider>();
            col.size = size;
            Renderer(go, material);
            return go;
        }

        /// <summary>A trigger volume on the Ignore Raycast layer (no renderer).</summary>
        internal static GameObject Trigger(string name, Vector3 center, Vector3 size, Transform parent = null)
        {
            GameObject go = B.Obj(name, center, parent);
            go.layer = Prefabs.IgnoreRaycastLayer;
            BoxCollider col = go.AddComponent<BoxCollider>();
            col.isTrigger = true;
            col.size = size;
            return go;
        }
    }
}
