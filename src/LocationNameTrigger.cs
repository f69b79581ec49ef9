/*
 * When a Player-tagged collider enters, shows the location UI with this trigger's text and
 * deactivates itself, so it fires once.
 */
using UnityEngine;

public class LocationNameTrigger : MonoBehaviour
{
    public UIManager ui;
    public string text;

    public void Start()
    {
        ui = FindObjectOfType<UIManager>();
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            ui.EnableLocationUI();
            ui.SetLocationUIText(text);
            gameObject.SetActive(false);
        }
    }
}
