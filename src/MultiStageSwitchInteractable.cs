/*
 * Switch that cycles through stages. Each powered, faction-matched interaction calls OnInteract on
 * every target of the current stage, then moves nextStage on by one and wraps to 0 after the last
 * stage.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiStageSwitchInteractable : Interactable
{

    [SerializeField] List<SwitchStage> stages;
    [SerializeField] int initialState; // The stage of the switch we start on
    [SerializeField] int nextStage;

    protected override void Start()
    {
        base.Start();
        nextStage = initialState;
    }
    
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
            // Each target needs an Interactable component, otherwise the call fails.
            foreach (GameObject o in stages[nextStage].targets)
            {
                o.GetComponent<Interactable>().OnInteract(gameObject);
            }

            nextStage = AdvanceStage();
        }
    }

    int AdvanceStage()
    {
        // Example with 3 stages: 0, then 1, then 2, then back to 0. initialState must be a valid
        // index into stages.
        if(nextStage == stages.Count - 1)
        {
            return 0; // There's no more stages so wrap
        }

        return nextStage + 1; // Move to the next stage
    }

}

[System.Serializable]
public class SwitchStage
{
    public GameObject[] targets;
}
