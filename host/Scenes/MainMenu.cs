// The "MainMenu" scene, built in code since scene files are not written: the menu camera (tagged
// MainCamera), the EventSystem, the menu canvas with its CanvasGroup, the six buttons wired to
// UIMainMenu's handlers (as the scene's onClick entries would be), the controls and credits
// images, the fade and flash images, the intro VideoPlayer and the menu's AudioSource.
// Button object names (for the host's `click`): StartButton, ControlsButton, CreditsButton,
// QuitButton, CloseControlsButton, CloseCreditsButton.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;
using B = Host.Build;

namespace Host
{
    public static class MainMenuScene
    {
        public static void Build()
        {
            GameObject camObj = B.Obj("Menu Camera", new Vector3(0f, 1f, -10f));
            camObj.tag = "MainCamera";
            Camera cam = camObj.AddComponent<Camera>();

            GameObject es = B.Obj("EventSystem");
            es.AddComponent<EventSystem>();

            GameObject canvasObj = B.Obj("Menu Canvas");
            Canvas canvas = canvasObj.AddComponent<Canvas>();
            CanvasGroup group = canvasObj.AddComponent<CanvasGroup>();
            group.interactable = true;

            Image title = B.Obj("Title", canvasObj.transform).AddComponent<Image>();
            title.sprite = new Sprite("MenuTitle");

            Button start = MakeButton("StartButton", "New Game", canvasObj.transform);
            Button controls = MakeButton("ControlsButton", "Controls", canvasObj.transform);
            Button credits = MakeButton("CreditsButton", "Credits", canvasObj.transform);
            Button quit = MakeButton("QuitButton", "Quit", canvasObj.transform);

            Image controlsImage = MakePanel("ControlsImage", "MenuControls", canvasObj.transform);
            Button closeControls = MakeButton("CloseControlsButton", "Back", controlsImage.transform);
            Image creditsImage = MakePanel("CreditsImage", "MenuCredits", canvasObj.transform);
            Button closeCredits = MakeButton("CloseCreditsButton", "Back", creditsImage.transform);

            Image screenFlash = B.Obj("ScreenFlash", canvasObj.transform).AddComponent<Image>();
            screenFlash.color = new Color(1f, 1f, 1f, 0f);
            screenFlash.enabled = false;
            Image fade = B.Obj("FadeToBlack", canvasObj.transform).AddComponent<Image>();
            fade.color = new Color(0f, 0f, 0f, 0f);
            fade.enabled = false;

            GameObject videoObj = B.Obj("Intro Video");
            VideoPlayer video = videoObj.AddComponent<VideoPlayer>();

            GameObject menuObj = B.Obj("Main Menu");
            AudioSource audio = menuObj.AddComponent<AudioSource>();
            UIMainMenu menu = menuObj.AddComponent<UIMainMenu>();
            menu.startGame = start;
            menu.controlsButton = controls;
            menu.closeControlsButton = closeControls;
            menu.creditsButton = credits;
            menu.closeCreditsButton = closeCredits;
            menu.quitGame = quit;
            menu.fadeToBlackImage = fade;
            menu.screenFlash = screenFlash;
            menu.controlsImage = controlsImage;
            menu.creditsImage = creditsImage;
            menu.menuCamera = cam;
            menu.menuCanvas = canvas;
            menu.mainMenuGroup = group;
            // The MusicManager lives in Bootstrap (UIMainMenu plays through GameController's).
            menu.music = Engine.Live<MusicManager>().FirstOrDefault();
            menu.audioSource = audio;
            menu.reClip = new AudioClip("MenuReturn", 0.3f);
            menu.selectClip = new AudioClip("MenuSelect", 0.3f);
            menu.video = video;

            // The scene's onClick entries.
            start.onClick.AddListener(menu.StartNewGameButton);
            controls.onClick.AddListener(menu.ShowControls);
            closeControls.onClick.AddListener(menu.HideControls);
            credits.onClick.AddListener(menu.ShowCredits);
            closeCredits.onClick.AddListener(menu.HideCredits);
            quit.onClick.AddListener(menu.QuitGame);
        }

        /// <summary>A button: Image + Button with a Text label child.</summary>
        static Button MakeButton(string name, string label, Transform parent)
        {
            GameObject go = B.Obj(name, parent);
            Image image = go.AddComponent<Image>();
            image.sprite = new Sprite("MenuButton");
            Button button = go.AddComponent<Button>();
            Text text = B.Obj("Label", go.transform).AddComponent<Text>();
            text.text = label;
            return button;
        }

        /// <summary>A full-screen image, hidden until its button shows it.</summary>
        static Image MakePanel(string name, string sprite, Transform parent)
        {
            GameObject go = B.Obj(name, parent);
            Image image = go.AddComponent<Image>();
            image.sprite = new Sprite(sprite);
            go.SetActive(false);
            return image;
        }
    }
}
