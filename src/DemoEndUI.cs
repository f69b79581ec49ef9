/*
 * Frees and shows the cursor when the end screen starts. QuitDemo logs and closes the application,
 * which has no effect in the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DemoEndUI : MonoBehaviour
{  
    public void Start()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    public void QuitDemo ()
    {
        Debug.Log("Quitting");
        Application.Quit();
    }
}
