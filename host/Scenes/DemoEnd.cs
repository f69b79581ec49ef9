// The "DemoEnd" scene, built in code since scene files are not written: a camera tagged
// MainCamera, an EventSystem, and the end canvas with DemoEndUI and its Quit button (object name
// "QuitButton") wired to QuitDemo, as the scene's onClick entry would be.
using UnityEngine;
using UnityEngine.UI;
using B = Host.Build;

namespace Host
{
    public static class DemoEndScene
    {
        public static void Build()
        {
            GameObject canvasObj = B.MenuCanvas("Demo End Camera", "Demo End Canvas", out _).gameObject;
            DemoEndUI ui = canvasObj.AddComponent<DemoEndUI>();

            Image background = B.Img("Background", canvasObj.transform, "DemoEndBackground");
            background.color = Color.black;

            Text message = B.Obj("Message", canvasObj.transform).AddComponent<Text>();
            message.text = "Thank you for playing the demo!";

            Button quit = B.MenuButton("QuitButton", "Quit", canvasObj.transform);
            quit.onClick.AddListener(ui.QuitDemo);
        }
    }
}
