/*
 * Shows this sign's text in the UIManager's sign panel; the UIManager is looked up once, in Start.
 */
using UnityEngine;

public class ReadableSign : MonoBehaviour
{
    public UIManager ui;
    public string text;

    public void Start()
    {
        ui = FindObjectOfType<UIManager>();
    }

    public void TriggerSignUI()
    {
        ui.EnableSignUI();
        ui.SetSignUIText(text);
    }
}
