/*
 * Decides whether a GameObject may use something: All and None give fixed answers, and any other
 * faction matches by tag.
 */
using UnityEngine;

public class Factions : MonoBehaviour
{
    public enum Faction
    {
        Player,
        Enemy,
        Trigger,
        All,
        None
    }

    public static bool FactionMatches(Faction allowedFaction, GameObject o)
    {
        // Check for special cases first
        switch(allowedFaction)
        {
            case Faction.All:
                return true;
            case Faction.None:
                return false;
        }

        // Example: Faction.Player matches an object tagged "Player"; the string comparison is
        // case-sensitive.
        if(allowedFaction.ToString() == o.tag)
        {
            return true;
        }

        return false;
    }
}
