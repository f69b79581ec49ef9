/*
 * Static helpers toggle Rewired map-enabler rule sets on a PlayerController's Rewired player.
 * Setting flags alone changes nothing until ApplyMapEnablerRules runs, so callers set the tags
 * they need and then apply.
 */
using UnityEngine;
using Rewired;

public class PlayerInput : MonoBehaviour
{
    public PlayerController pc;

    private void Awake()
    {
        pc = GetComponent<PlayerController>();
    }
    public void Start()
    {

    }

    public static void SetMapEnablerRuleSetByTag(PlayerController pc, string tag, bool enabled)
    {
        // Every rule set with a matching tag is changed, so duplicate tags are all toggled; no
        // match leaves everything as it is.
        for (int k = 0; k < pc.rewiredPlayer.controllers.maps.mapEnabler.ruleSets.Count; k++)
        {
            if (pc.rewiredPlayer.controllers.maps.mapEnabler.ruleSets[k].tag == tag)
            {
                pc.rewiredPlayer.controllers.maps.mapEnabler.ruleSets[k].enabled = enabled;
            }
        }
    }

    public static void SetAllMapEnablerRuleSets(PlayerController pc, bool enabled)
    {
        for (int k = 0; k < pc.rewiredPlayer.controllers.maps.mapEnabler.ruleSets.Count; k++)
        {
            pc.rewiredPlayer.controllers.maps.mapEnabler.ruleSets[k].enabled = enabled;
        }
    }

    public static void ApplyMapEnablerRules(PlayerController pc)
    {
        pc.rewiredPlayer.controllers.maps.mapEnabler.Apply();
    }
}
