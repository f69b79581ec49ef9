/*
 * Shows queued messages in a fixed set of text fields, oldest first. Every totalCooldown seconds
 * the oldest is dropped. Adding a message restarts that timer.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class MessageLog : MonoBehaviour
{
    [ShowInInspector]
    public Queue<string> messageQueue = new Queue<string>();
    public Text[] textElements;
    public float currentCooldown = 0f;
    public float totalCooldown;

    public void Start()
    {
        // Drops one message if any was queued before Start runs.
        AdvanceQueue();
    }

    private void Update()
    {
        SetTextElements();

        // For example, with totalCooldown 3 and three queued messages, one is removed at 3s, 6s
        // and 9s, unless new messages reset the count.
        currentCooldown += Time.deltaTime;

        if (currentCooldown >= totalCooldown)
        {
            currentCooldown = 0f;
            AdvanceQueue();
        }
    }

    public void SetTextElements()
    {
        if (messageQueue.Count > 0)
        {
            // Works on a copy, so filling the fields does not consume the real queue.
            Queue<string> dupeQueue = new Queue<string>(messageQueue.ToArray());

            for (int i = 0; i < textElements.Length; i++)
            {
                // Fields beyond the number of messages are blanked, and messages beyond the number
                // of fields are not shown.
                textElements[i].text = (dupeQueue.Count > 0 ? dupeQueue.Dequeue() : "");
            }
        }
        else
        {
            for (int i = 0; i < textElements.Length; i++)
            {
                textElements[i].text = "";
            }
        }
    }

    public void AdvanceQueue()
    {
        if (messageQueue.Count > 0)
        {
            messageQueue.Dequeue();
        }
    }

    public void AddMessageToQueue(string message)
    {
        messageQueue.Enqueue(message);
        // A new message resets the timer, so the current oldest stays a full cooldown longer.
        currentCooldown = 0f;
    }

    bool IsTextDisplayed()
    {
        return textElements[0].text != "";
    }
}
