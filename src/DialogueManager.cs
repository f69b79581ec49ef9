/*
 * Runs one conversation at a time. StartDialogue switches input from the "gameplay" to the "menu"
 * rule sets, queues the sentences and shows the first. Each "Accept" press then shows the next
 * sentence. When the queue is empty, EndDialogue hides the UI, starts the NPC's cooldown and
 * restores gameplay input. Sentences starting with "$" go to ParseInlineCommand, which only logs
 * them, and are still shown as text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rewired;

public class DialogueManager : MonoBehaviour
{
    UIManager ui;
    Queue<string> sentences; //using queues for dialogue because it's a simple FIFO data structure
    public bool dialogueInProgress;
    public DialogueData currentDialogue; //THIS IS WHERE TO CHECK INLINE COMMANDS (STRING STARTS WITH "$")
    public NPC currentNPC;

    void Start()
    {
        sentences = new Queue<string>();
        ui = FindObjectOfType<UIManager>();
        ui.DisableDialogueUI();
        dialogueInProgress = false;
    }
    public void Update()
    {
        if (dialogueInProgress && ReInput.players.GetPlayer(0).GetButtonDown("Accept"))
        {
            DisplayNextSentence(currentDialogue);
        }
    }
    public void StartDialogue(NPC npc, DialogueData dialogue)
    {
        PlayerInput.SetMapEnablerRuleSetByTag(GameController.Instance.pc, "menu", true);
        PlayerInput.SetMapEnablerRuleSetByTag(GameController.Instance.pc, "gameplay", false);
        // The two calls above only flip rule-set flags; Rewired's active maps change only once
        // Apply runs here.
        PlayerInput.ApplyMapEnablerRules(GameController.Instance.pc); 
        
        currentNPC = npc;
        currentDialogue = dialogue;

        Debug.Log("starting conversation with " + currentDialogue.name);
        dialogueInProgress = true;

        ui.SetDialogueUIName(currentDialogue.name);
        // Clearing drops any sentences left over from an earlier conversation before the new ones
        // are queued.
        sentences.Clear();

        foreach (string sentence in currentDialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        ui.EnableDialogueUI();

        DisplayNextSentence(currentDialogue);
    }

    public void DisplayNextSentence(DialogueData dialogue)
    {
        // The Accept press after the last sentence lands here and closes the conversation; a
        // dialogue with no sentences ends as soon as it starts.
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }
        string sentence = sentences.Dequeue();
        if (sentence.StartsWith("$"))
        {
            ParseInlineCommand(sentence);
        }

        ui.SetDialogueUIText(sentence);
    }
    void EndDialogue()
    {
        Debug.Log("End of conversation");
        currentDialogue = null;
        dialogueInProgress = false;
        ui.dialoguePanel.enabled = false;
        ui.nameText.enabled = false;
        ui.dialogueText.enabled = false;
        // This cooldown is what makes NPC.OnInteract ignore interact presses right after a
        // conversation ends.
        currentNPC.cooldownTimer = currentNPC.interactCooldownTime;

        PlayerInput.SetMapEnablerRuleSetByTag(GameController.Instance.pc, "menu", false); //enable gameplay actions
        PlayerInput.SetMapEnablerRuleSetByTag(GameController.Instance.pc, "gameplay", true);
        PlayerInput.ApplyMapEnablerRules(GameController.Instance.pc);      
    }

    public void ParseInlineCommand(string command)
    {
        Debug.Log("Reached inline command: " + command);
    }
}
