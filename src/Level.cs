/*
 * Finds where a player arriving from another level should appear: the landmark of the zone whose
 * toLevelID equals the level they came from.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
    public LevelTransitionZone[] transitionZones;

    public Vector3 FindTransitionLandmarkPosition(string fromLevelID)
    {
        for (int i = 0; i < transitionZones.Length; i++)
        {
            if (transitionZones[i].toLevelID == fromLevelID)
            {
                return transitionZones[i].landmarkPoint.position;
            }
        }
        // Reached when no zone matches; the IDs must match exactly.
        throw new System.Exception("No Transition Zone found by that Name");
    }
}
