/*
 * Queues its text in the game log when the Player enters, then deactivates so it fires once.
 */
using UnityEngine;

public class MessageTrigger : MonoBehaviour
{
    public string text;

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GameController.Instance.log.AddMessageToQueue(text);
            gameObject.SetActive(false);
        }
    }
}
