/*
 * Inventory menu state: on entry it shows the inventory UI, pauses time, frees the cursor and
 * turns menu input on. Close Inventory or Back returns to gameplay, and Exit reverses each step.
 */
using UnityEngine;
using Rewired;

public class InventoryGameState : GameState
{
    private UIManager ui;

    public override void Enter()
    {
        base.Enter();

        GameController.Instance.ui.EnableInventoryUI();
        // A time scale of 0 freezes deltaTime-driven timers, but Update still runs, so UpdateState
        // can keep polling input.
        Time.timeScale = 0;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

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
        if (ReInput.players.GetPlayer(0).GetButtonDown("Close Inventory") || ReInput.players.GetPlayer(0).GetButtonDown("Back"))
        {
            owner.ChangeState<GameplayGameState>();
        }
    }

    public override void Exit()
    {
        base.Exit();

        PlayerInput.SetMapEnablerRuleSetByTag(owner.pc, "menu", false);
        PlayerInput.ApplyMapEnablerRules(owner.pc);
        GameController.Instance.ui.DisableInventoryUI();
        // Exit confines the cursor rather than locking it as GameController does.
        Cursor.lockState = CursorLockMode.Confined;
        Cursor.visible = false;
        Time.timeScale = 1;
    }
}
