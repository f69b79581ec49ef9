/*
 * Asset holding a dialogue id, a name and its sentences; TextArea shows each sentence as a 3 to 10
 * line box in the inspector.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewDialogueData", menuName = "Data/DialogueData")] // Syntax CreateAssetMenu(defaultFileName = "", menuName = "", order = 0)]
public class DialogueData : ScriptableObject
{
    public string id;

    public string name;

    [TextArea(3, 10)]
    public string[] sentences;
}
