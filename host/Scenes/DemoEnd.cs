// The "DemoEnd" scene, built in code since scene files are not written: a camera tagged
// MainCamera, an EventSystem, and the end canvas with DemoEndUI and its Quit button (object name
// "QuitButton") wired to QuitDemo, as the scene's onClick entry would be.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using B = Host.Build;

namespace Host
{
    public static class DemoEndScene
    {
        public static void Build()
        {
            GameObject camObj = B.Obj("Demo End Camera", new Vector3(0f, 1f, -10f));
            camObj.tag = "MainCamera";
            camObj.AddComponent<Camera>();

            B.Obj("EventSystem").AddComponent<EventSystem>();

            GameObject canvasObj = B.Obj("Demo End Canvas");
            canvasObj.AddComponent<Canvas>();
            canvasObj.AddComponent<CanvasGroup>();
            DemoEndUI ui = canvasObj.AddComponent<DemoEndUI>();

            Image background = B.Obj("Background", canvasObj.transform).AddComponent<Image>();
            background.sprite = new Sprite("DemoEndBackground");
            background.color = Color.black;

            Text message = B.Obj("Message", canvasObj.transform).AddComponent<Text>();
            message.text = "Thank you for playing the demo!";

            GameObject quitObj = B.Obj("QuitButton", canvasObj.transform);
            Image quitImage = quitObj.AddComponent<Image>();
            quitImage.sprite = new Sprite("MenuButton");
            Button quit = quitObj.AddComponent<Button>();
            B.Obj("Label", quitObj.transform).AddComponent<Text>().text = "Quit";
            quit.onClick.AddListener(ui.QuitDemo);
        }
    }
}
