// The "Outskirts" scene (the second level), built in code since scene files are not written.
//
// Layout (metres; ground top at y = 0, x -30..30, z -40..60, walled). The origin, where the
// Bootstrap scene first puts the player, is clear of every trigger.
//   Transition zone back to "Valley": (0, 2, -20), 8 x 4 x 2; its landmark (0, 0, -20). A player
//     leaving Valley through its zone arrives at this landmark plus their offset from Valley's
//     landmark, i.e. inside this zone (ignored while the game is still loading); walk out of it
//     (+z) and back in (-z) to return to Valley.
//   Spawn "default" (0, 1.05, -10), facing +z (used when the host boots straight into Outskirts).
//   Location trigger "The Outskirts" across x = 0 at z = -5.
//   DemoEndTrigger across the road at z = 20 (20 x 4 x 2); stand at (0, 1.05, 16) and walk +z.
using UnityEngine;
using B = Host.Build;
using V = Host.ValleyScene;

namespace Host
{
    public static class OutskirtsScene
    {
        public static readonly Vector3 SpawnSpot = new Vector3(0f, 1.05f, -10f);
        public static readonly Vector3 ZoneCenter = new Vector3(0f, 2f, -20f);
        public static readonly Vector3 DemoEndCenter = new Vector3(0f, 2f, 20f);

        public static void Build()
        {
            V.Solid("Ground", new Vector3(0f, -0.5f, 10f), new Vector3(60f, 1f, 100f), "Dust");
            V.Solid("Wall North", new Vector3(0f, 3f, 60.25f), new Vector3(60f, 6f, 0.5f), "Rock");
            V.Solid("Wall South", new Vector3(0f, 3f, -40.25f), new Vector3(60f, 6f, 0.5f), "Rock");
            V.Solid("Wall East", new Vector3(30.25f, 3f, 10f), new Vector3(0.5f, 6f, 100f), "Rock");
            V.Solid("Wall West", new Vector3(-30.25f, 3f, 10f), new Vector3(0.5f, 6f, 100f), "Rock");

            GameObject spawn = B.Obj("PlayerSpawnPoint default", SpawnSpot);
            spawn.AddComponent<PlayerSpawnPoint>().id = "default";

            GameObject loc = V.Trigger("Location Trigger", new Vector3(0f, 2f, -5f), new Vector3(8f, 4f, 2f));
            loc.AddComponent<LocationNameTrigger>().text = "The Outskirts";

            GameObject end = V.Trigger("Demo End Trigger", DemoEndCenter, new Vector3(20f, 4f, 2f));
            DemoEndTrigger demoEnd = end.AddComponent<DemoEndTrigger>();
            demoEnd.audioSource = B.Audio(end, B.Clip("Demo End Sting", 4f));

            GameObject zoneObj = V.Trigger("Transition Zone to Valley", ZoneCenter, new Vector3(8f, 4f, 2f));
            LevelTransitionZone zone = zoneObj.AddComponent<LevelTransitionZone>();
            zone.toLevelID = "Valley";
            zone.fromLevelID = "Outskirts";
            zone.landmarkPoint = B.Obj("Landmark Valley", new Vector3(0f, 0f, -20f)).transform;

            B.Obj("Level").AddComponent<Level>().transitionZones = new LevelTransitionZone[] { zone };
        }
    }
}
