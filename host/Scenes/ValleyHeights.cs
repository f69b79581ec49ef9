// Part of the "Valley" scene, built in code since scene files are not written: the high platform in
// the west (x -44..-34, z 30..50, top at LedgeHeight), its ladder, its elevator and the ledge the
// player can fall from (coordinates in Valley.cs).
using UnityEngine;
using B = Host.Build;
using static Host.Build;

namespace Host
{
    public static partial class ValleyScene
    {
        static void BuildHeights()
        {
            Solid("High Platform", new Vector3(-39f, LedgeHeight / 2f, 40f), new Vector3(10f, LedgeHeight, 20f), "Cliff");

            // Ladder: a trigger on the platform's west face, up to half a metre above the top, so the
            // climber leaves it (back to Idle) with their feet above the platform and can walk on.
            GameObject ladder = Trigger("Ladder", new Vector3(-44.75f, (LedgeHeight + 0.5f) / 2f, 40f),
                new Vector3(1.5f, LedgeHeight + 0.5f, 4f));
            ladder.AddComponent<Ladder>();
            Renderer(B.Obj("Ladder Mesh", ladder.transform), "Ladder");

            BuildElevator();
        }

        /// <summary>
        /// The elevator: a kinematic Rigidbody with a solid 4 x 0.5 x 4 deck whose top is at the
        /// object's y (flush with the ground when lowered, with the platform top when raised), and a
        /// trigger child (Ignore Raycast layer, 1.5 m above the deck) that Elevator's
        /// OnTriggerEnter/Exit receive through the Rigidbody. Stepping on starts it; it goes back
        /// down 6 s after reaching the top.
        /// </summary>
        static void BuildElevator()
        {
            GameObject go = B.Obj("Elevator", new Vector3(-39f, 0f, 27.9f));
            BoxCollider deck = go.AddComponent<BoxCollider>();
            deck.center = new Vector3(0f, -0.25f, 0f);
            deck.size = new Vector3(4f, 0.5f, 4f);
            Renderer(go, "Elevator");
            Rigidbody rb = go.AddComponent<Rigidbody>();
            rb.isKinematic = true;
            rb.useGravity = false;

            GameObject trigger = Trigger("Elevator Trigger", Vector3.zero, new Vector3(3.6f, 1.5f, 3.6f), go.transform);
            trigger.transform.localPosition = new Vector3(0f, 0.75f, 0f);

            AudioSource audio = Audio(go, null, true);
            Elevator elevator = go.AddComponent<Elevator>();
            elevator.promptText = "Elevator";
            elevator.usableBy = Factions.Faction.Player;
            elevator.audioSource = audio;
            elevator.moveClip = Clip("Elevator Hum", 2f);
            B.Set(elevator, "initialState", Elevator.State.Lowered);
            B.Set(elevator, "state", Elevator.State.Lowered);
            B.Set(elevator, "returnToInitialState", true);
            B.Set(elevator, "returnTime", 6f);
            B.Set(elevator, "loweredPos", Vector3.zero);                       // local, as Elevator.Start expects
            B.Set(elevator, "raisedPos", new Vector3(0f, LedgeHeight, 0f));
            B.Set(elevator, "totalLerpTime", 5f);
        }
    }
}
