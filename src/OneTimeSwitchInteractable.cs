/*
 * Switch that forwards to its targets once. After the power check it logs its message. The first
 * faction-matched use flips currentState, sets activated, calls OnInteract on each target, swaps
 * the materials and plays the sound.
 */
using UnityEngine;

public class OneTimeSwitchInteractable : BaseSwitchInteractable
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

        // Logged for every user that passes the power check, even one with the wrong faction or
        // after the switch has already been used.
        if (interactMessage != "")
        {
            GameController.Instance.log.AddMessageToQueue(interactMessage);
        }

        if (Factions.FactionMatches(usableBy, user) && !activated)
        {
            currentState = !currentState;
            activated = true;
            foreach(GameObject o in targets)
            {
                o.GetComponent<Interactable>().OnInteract(gameObject);
            }
            SwapMaterials(activated);
            audioSource.PlayOneShot(activateNoise);
        }
    }
}
