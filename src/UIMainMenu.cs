/*
 * Drives the main menu. The start button plays a select sound, locks the menu's CanvasGroup and
 * plays the intro video with the menu camera and canvas turned off. When the video ends, or Escape
 * skips it, a coroutine blackens the gameplay fade image, turns the camera back on and asks
 * GameController for a new game. The controls and credits overlays disable the four main buttons
 * while they are shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rewired;
using UnityEngine.Video;

public class UIMainMenu : MonoBehaviour
{
    public Button startGame;
    public Button controlsButton;
    public Button closeControlsButton;
    public Button creditsButton;
    public Button closeCreditsButton;
    public Button quitGame;
    public Image fadeToBlackImage;
    public Image screenFlash;
    public Image controlsImage;
    public Image creditsImage;
    public Camera menuCamera;
    public Canvas menuCanvas;
    public CanvasGroup mainMenuGroup;
    public MusicManager music;
    public AudioSource audioSource;
    public AudioClip reClip;
    public AudioClip selectClip;
    public VideoPlayer video;
    Controller cachedController;

    public void LoadMainMenu()
    {
        GameController.Instance.music.StartMusic("theme");
    }

    private void Update()
    {
        // Escape skips only while the intro is playing. The handler is unsubscribed before the
        // manual call so that a later loopPointReached cannot start a second new game.
        if (video.isPlaying)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                video.Stop();
                video.loopPointReached -= IntroEndReached;
                IntroEndReached(video);
            }
        }
    }

    // Selects the first button at the start of the draw loop,
    // before any gui draws (preventing the "hover""click" odd behaviour)
    void LateUpdate()
    {
        // If there was a click and nothing was selected... select the first button:
        if (Input.GetMouseButtonUp(0) && EventSystem.current.currentSelectedGameObject == null)
            startGame.Select();
    }

    //Event Functions


    public void StartNewGameButton()
    {
        audioSource.PlayOneShot(selectClip);
        // Locking input here stops further clicks from starting the intro again while the select
        // sound plays.
        BlockInput();
        PlayIntroVideo();
    }

    void PlayIntroVideo()
    {
        GameController.Instance.music.StopMusic();
        // The menu camera and canvas are hidden for the intro, and only the camera is switched
        // back on later in StartNewGame.
        menuCamera.enabled = false;
        menuCanvas.enabled = false;
        video.loopPointReached += IntroEndReached;
        video.Play();
    }

    void IntroEndReached(VideoPlayer video)
    {
        StartCoroutine(StartNewGame());
    }

    public IEnumerator StartNewGame()
    {
        Debug.Log("intro has finished playing");
        // The gameplay fade image is made fully opaque before NewGame, so the new game begins
        // behind a black screen.
        GameController.Instance.ui.fadeToBlack.color = new Color(0f, 0f, 0f, 1f);
        menuCamera.enabled = true;
        GameController.Instance.NewGame();
        yield return null;
        Debug.Log("StartNewGame Coroutine ended");
    }

    public void ShowControls()
    {
        controlsImage.gameObject.SetActive(true);
        // Disabling the Button components leaves them drawn but unclickable while the overlay is
        // up. HideControls restores the same four.
        startGame.enabled = false;
        controlsButton.enabled = false;
        creditsButton.enabled = false;
        quitGame.enabled = false;
    }

    public void HideControls()
    {
        controlsImage.gameObject.SetActive(false);
        startGame.enabled = true;
        controlsButton.enabled = true;
        creditsButton.enabled = true;
        quitGame.enabled = true;
    }

    public void ShowCredits()
    {
        creditsImage.gameObject.SetActive(true);
        startGame.enabled = false;
        controlsButton.enabled = false;
        creditsButton.enabled = false;
        quitGame.enabled = false;
    }

    public void HideCredits()
    {
        creditsImage.gameObject.SetActive(false);
        startGame.enabled = true;
        controlsButton.enabled = true;
        creditsButton.enabled = true;
        quitGame.enabled = true;
    }

    public void QuitGame()
    {
        audioSource.PlayOneShot(selectClip);
        Application.Quit();
    }

    public IEnumerator FadeToBlack(float length)
    {
        Color start = new Color(0f, 0f, 0f, 0f);
        float timeSinceStarted = 0f;

        fadeToBlackImage.color = start;
        fadeToBlackImage.enabled = true;
        Debug.Log("Fading to Black");

        // Alpha follows elapsed time over length, so a length of 2 gives alpha 0.5 after one
        // second. Mathf.Lerp clamps t, so the loop ends on the frame where t reaches 1.
        while(fadeToBlackImage.color.a < 1)
        {
            timeSinceStarted += Time.deltaTime;
            float t = timeSinceStarted / length;
            float newA = Mathf.Lerp(0f, 1f, t);
            Color temp = new Color(0f, 0f, 0f, newA);
            fadeToBlackImage.color = temp;
            yield return null;
        }
    }


    public IEnumerator FadeFromBlack()
    {
        Color start = new Color(0f, 0f, 0f, 1f);


        fadeToBlackImage.color = start;
        fadeToBlackImage.enabled = true;
        Debug.Log("Fading from Black");

        while(fadeToBlackImage.color.a > 0)
        {
            // Alpha drops a fixed 0.01 each frame, so the fade lasts about 100 frames whatever the
            // frame time.
            Color temp = new Color(0f, 0f, 0f, fadeToBlackImage.color.a - 0.01f);
            fadeToBlackImage.color = temp;
            yield return null;
        }

        // The image is turned off once it is transparent, so it no longer covers the menu.
        fadeToBlackImage.enabled = false;

    }

    public void BlockInput()
    {
        // Turning off interactable on the CanvasGroup blocks every selectable under it at once.
        mainMenuGroup.interactable = false;
    }
}
