/*
 * Pickup toast state: on entry it shows the toast UI, pauses time and turns menu input on. Accept
 * or Cancel returns to gameplay, and Exit hides the toast, resumes time and turns menu input off.
 */
using UnityEngine;
using Rewired;

public class ToastGameState : GameState
{
    private UIManager ui;

    public override void Enter()
    {
        base.Enter();

        GameController.Instance.ui.EnableToastUI();
        // ItemPickup switches to this state, so the game stays frozen until the player dismisses
        // the toast.
        Time.timeScale = 0;
        PlayerInput.SetMapEnablerRuleSetByTag(owner.pc, "menu", true);
        PlayerInput.ApplyMapEnablerRules(owner.pc);
    }

    public override void UpdateState()
    {
        base.UpdateState();
        HandleInput();
    }

    public void HandleInput()
    {
        if (ReInput.players.GetPlayer(0).GetButtonDown("Accept") || ReInput.players.GetPlayer(0).GetButtonDown("Cancel"))
        {
            owner.ChangeState<GameplayGameState>();
        }
    }

    public override void Exit()
    {
        base.Exit();
        GameController.Instance.ui.DisableToastUI();
        Time.timeScale = 1;
        PlayerInput.SetMapEnablerRuleSetByTag(owner.pc, "menu", false);
        PlayerInput.ApplyMapEnablerRules(owner.pc);
    }

}
