/*
 * Drives the main menu through the host and checks the log, audio, scene loads, cursor state and
 * where the player ends up. Each test boots with no scene list so the menu comes up, then clicks
 * buttons by name or taps keys. BootMenu hands each test the live UIMainMenu after five frames.
 * AssertInValleyAtDefault is the shared end check for both ways into the game: a plain start and a
 * skipped intro.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using Rewired;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Harness
{
    [Fact]
    public void StartLoadsTheMainMenuWithThemeMusicAndNoPlayer()
    {
        Boot();
        Frames(5);
        Assert.Contains("Main Menu Loaded", Log);
        Assert.True(GameController.Instance.music.GetComponent<AudioSource>().isPlaying);
        // The player object exists but stays inactive while the menu shows, so the HUD is also
        // absent from the described screen.
        Assert.False(Player.gameObject.activeSelf);
        Assert.DoesNotContain("Health Text", Host.Screen.Describe());
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void NewGameTakesThePlayerToValleyOnceWithTheHudFadingIn()
    {
        UIMainMenu menu = BootMenu();
        Assert.True(Program.Click("StartButton"));
        Assert.Same(menu.selectClip, menu.audioSource.lastOneShot);
        Assert.False(GameController.Instance.music.audioSource.isPlaying);
        Assert.True(menu.video.isPlaying);
        Assert.False(menu.menuCanvas.enabled);
        Assert.False(Player.gameObject.activeSelf);

        // Seconds counts in fixed 0.02 s frames, so 4.02 s is about 201 frames. That is long
        // enough for the intro to end exactly once and for MainMenu to give way to Loading.
        Seconds(4.02f);
        Assert.Single(Regex.Matches(Log, "intro has finished playing"));
        Assert.False(SceneManager.GetSceneByName("MainMenu").isLoaded);
        Assert.True(SceneManager.GetSceneByName("Loading").isLoaded);

        // Three more frames finish the load: Loading unloads and two scenes remain. The level is
        // entered once and no exception is logged.
        Frames(3);
        Assert.False(SceneManager.GetSceneByName("Loading").isLoaded);
        Assert.Equal(2, SceneManager.sceneCount);
        Assert.Single(Regex.Matches(Log, "Enter LoadNewLevel"));
        Assert.DoesNotContain("Exception", Log);
        AssertInValleyAtDefault();
        string screen = Host.Screen.Describe();
        foreach (string hud in new[] { "Health Text", "Shield Text", "Flask Panel", "Ammo Counter: \"12 | 100\"", "Energy Counter", "Crosshair" })
            Assert.Contains(hud, screen);
        // The fade overlay is still partway through clearing when the HUD first appears; one more
        // second takes its alpha to zero.
        Assert.InRange(GameController.Instance.ui.fadeToBlack.color.a, 0.5f, 0.99f);
        Seconds(1);
        Assert.Equal(0f, GameController.Instance.ui.fadeToBlack.color.a);
    }

    [Fact]
    public void ControlsAndCreditsCoverTheMenuUntilClosed()
    {
        UIMainMenu menu = BootMenu();
        // The same open, block and close check runs for both overlays. While one is up, Start and
        // Quit report as not clickable. Closing it makes all four buttons clickable again.
        foreach ((string open, string close, Image image) in new[] {
            ("ControlsButton", "CloseControlsButton", menu.controlsImage),
            ("CreditsButton", "CloseCreditsButton", menu.creditsImage) })
        {
            Assert.True(Program.Click(open));
            Assert.True(image.gameObject.activeSelf);
            Assert.False(Program.Click("StartButton"));
            Assert.False(Program.Click("QuitButton"));
            Assert.True(Program.Click(close));
            Assert.False(image.gameObject.activeSelf);
            Assert.True(menu.startGame.CanBeClicked() && menu.controlsButton.CanBeClicked()
                && menu.creditsButton.CanBeClicked() && menu.quitGame.CanBeClicked());
        }
    }

    [Fact]
    public void QuitPlaysTheSelectSoundAndEndsTheHost()
    {
        UIMainMenu menu = BootMenu();
        Assert.True(Program.Click("QuitButton"));
        Assert.Same(menu.selectClip, menu.audioSource.lastOneShot);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void StartAgainDuringTheIntroDoesNothingAndEscapeSkipsItOnce()
    {
        BootMenu();
        Assert.True(Program.Click("StartButton"));
        Frames(5);
        Assert.False(Program.Click("StartButton"));
        Assert.DoesNotContain("intro has finished playing", Log);

        // Escape ends the intro at once. The five seconds that follow show the skip leads to no
        // second finish and no second level load.
        Tap(KeyCode.Escape);
        Assert.Contains("intro has finished playing", Log);
        Seconds(5);
        Assert.Single(Regex.Matches(Log, "intro has finished playing"));
        Assert.Single(Regex.Matches(Log, "Enter LoadNewLevel"));
        AssertInValleyAtDefault();
    }

    static UIMainMenu BootMenu()
    {
        Boot();
        Frames(5);
        return Object.FindObjectOfType<UIMainMenu>();
    }

    static void AssertInValleyAtDefault()
    {
        Vector3 spawn = Object.FindObjectsOfType<PlayerSpawnPoint>().First(s => s.id == "default").transform.position;
        Assert.True(Player.gameObject.activeInHierarchy);
        Assert.Equal("Valley", Player.gameObject.scene.name);
        Assert.True(Vector3.Distance(spawn, Player.transform.position) < 0.2f);
        Assert.Equal("GameplayGameState", State);
        // Reading Interact through Rewired while E is held shows gameplay input is mapped again.
        // The hidden cursor shows the menu has let it go.
        Hold(KeyCode.E);
        Assert.True(ReInput.players.GetPlayer(0).GetButton("Interact"));
        Release(KeyCode.E);
        Assert.False(Cursor.visible);
    }
}
