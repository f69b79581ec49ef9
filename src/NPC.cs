/*
 * An Interactable that opens its dialogue through the scene's DialogueManager when used, unless
 * its cooldown is still running or another conversation is already in progress.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using Sirenix.Serialization;

public class NPC : Interactable
{

    public DialogueData dialogue;
    public DialogueManager dm;
    public void Start()
    {
        ui = FindObjectOfType<UIManager>();
        dm = FindObjectOfType<DialogueManager>();

    }

    public void TriggerDialogue()
    {
        if(!dm.dialogueInProgress)
        {
            dm.StartDialogue(this, dialogue);
        }

    }

    public override void OnInteract(GameObject user)
    {
        if (this.cooldownTimer > 0) { return; }
        else
        {
            TriggerDialogue();
        }
    }
    //ANYTHING ELSE THIS SCRIPT NEEDS IS IN THE DIALOGUE DATA SCRIPTABLE OBJECT
}
