/*
 * Switch that flips activated on every powered, faction-matched use. It forwards OnInteract to
 * each target, swaps the materials to match and plays the sound, and can be used again and again.
 */
using BehaviorDesigner.Runtime.Tasks.Unity.UnityTag;
using UnityEngine;

public class ToggleSwitchInteractable : BaseSwitchInteractable
{
    public override void OnInteract(GameObject user)
    {
        base.OnInteract(user);

        if (!CheckForPower())
        {
            if (unpoweredMessage != "")
            {
                GameController.Instance.log.AddMessageToQueue(unpoweredMessage);
            }
            return;
        }

        if (Factions.FactionMatches(usableBy, user))
        {
            activated = !activated;
            foreach (GameObject o in targets)
            {
                // Targets receive this switch's GameObject as the user, so each target's usableBy
                // check runs against this switch's tag.
                o.GetComponent<Interactable>().OnInteract(gameObject);
            }
            SwapMaterials(activated);
            audioSource.PlayOneShot(activateNoise);
        }
    }
}
