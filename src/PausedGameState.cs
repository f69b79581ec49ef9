/*
 * Pause state: sets the time scale to 0 and shows the pause UI on entry, and restores both on
 * exit.
 */
using Rewired;
using UnityEngine;

public class PausedGameState : GameState
{
    public GameObject pauseUI;
    public override void Enter()
    {
        base.Enter();
        Time.timeScale = 0;
        pauseUI.SetActive(true);
    }

    public override void Exit()
    {
        base.Exit();
        owner.ChangeState<GameplayGameState>();
        Time.timeScale = 1;
        pauseUI.SetActive(false);
    }
}
