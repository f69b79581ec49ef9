using UnityEngine;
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
        Assert.False(Player.gameObject.activeSelf);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }
}
