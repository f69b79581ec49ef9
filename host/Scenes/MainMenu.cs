// The "MainMenu" scene, built in code since scene files are not written: the menu camera (tagged
// MainCamera), the EventSystem, the menu canvas with its CanvasGroup, the six buttons wired to
// UIMainMenu's handlers (as the scene's onClick entries would be), the controls and credits
// images, the fade image, the intro VideoPlayer and the menu's AudioSource.
// Button object names (for the host's `click`): StartButton, ControlsButton, CreditsButton,
// QuitButton, CloseControlsButton, CloseCreditsButton.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using B = Host.Build;

namespace Host
{
    public static class MainMenuScene
    {
        public static void Build()
        {
            Canvas canvas = B.MenuCanvas("Menu Camera", "Menu Canvas", out Camera cam);
            GameObject canvasObj = canvas.gameObject;

            B.Img("Title", canvasObj.transform, "MenuTitle");

            Button start = B.MenuButton("StartButton", "New Game", canvasObj.transform);
            Button controls = B.MenuButton("ControlsButton", "Controls", canvasObj.transform);
            Button credits = B.MenuButton("CreditsButton", "Credits", canvasObj.transform);
            Button quit = B.MenuButton("QuitButton", "Quit", canvasObj.transform);

            Image controlsImage = MakePanel("ControlsImage", "MenuControls", canvasObj.transform);
            Button closeControls = B.MenuButton("CloseControlsButton", "Back", controlsImage.transform);
            Image creditsImage = MakePanel("CreditsImage", "MenuCredits", canvasObj.transform);
            Button closeCredits = B.MenuButton("CloseCreditsButton", "Back", creditsImage.transform);

            Image fade = B.Img("FadeToBlack", canvasObj.transform, "");
            fade.color = new Color(0f, 0f, 0f, 0f);
            fade.enabled = false;

            GameObject videoObj = B.Obj("Intro Video");
            VideoPlayer video = videoObj.AddComponent<VideoPlayer>();
            video.length = 4f; // placeholder intro

            GameObject menuObj = B.Obj("Main Menu");
            AudioSource audio = menuObj.AddComponent<AudioSource>();
            UIMainMenu menu = menuObj.AddComponent<UIMainMenu>();
            menu.startGame = start;
            menu.controlsButton = controls;
            menu.creditsButton = credits;
            menu.quitGame = quit;
            menu.fadeToBlackImage = fade;
            menu.controlsImage = controlsImage;
            menu.creditsImage = creditsImage;
            menu.menuCamera = cam;
            menu.menuCanvas = canvas;
            menu.mainMenuGroup = canvasObj.GetComponent<CanvasGroup>();
            // The MusicManager lives in Bootstrap (UIMainMenu plays through GameController's).
            menu.music = Engine.Live<MusicManager>().FirstOrDefault();
            menu.audioSource = audio;
            menu.selectClip = B.Clip("MenuSelect", 0.3f);
            menu.video = video;

            // The scene's onClick entries.
            start.onClick.AddListener(menu.StartNewGameButton);
            controls.onClick.AddListener(menu.ShowControls);
            closeControls.onClick.AddListener(menu.HideControls);
            credits.onClick.AddListener(menu.ShowCredits);
            closeCredits.onClick.AddListener(menu.HideCredits);
            quit.onClick.AddListener(menu.QuitGame);
        }

        /// <summary>A full-screen image, hidden until its button shows it.</summary>
        static Image MakePanel(string name, string sprite, Transform parent)
        {
            Image image = B.Img(name, parent, sprite);
            image.gameObject.SetActive(false);
            return image;
        }
    }
}
