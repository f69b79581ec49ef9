/*
 * Normal play state: entering turns the gameplay input maps on, leaving turns them off, and the
 * Inventory button switches to the inventory state.
 */
using UnityEngine;
using Rewired;

public class GameplayGameState : GameState
{

    public override void Enter()
    {
        PlayerInput.SetMapEnablerRuleSetByTag(owner.pc, "gameplay", true);
        PlayerInput.ApplyMapEnablerRules(owner.pc);
    }

    public override void UpdateState()
    {
        base.UpdateState();
        HandleInput();
    }

    public void HandleInput()
    {
        if (ReInput.players.GetPlayer(0).GetButtonDown("Inventory"))
        {
            owner.ChangeState<InventoryGameState>();
        }
    }

    public override void Exit()
    {
        PlayerInput.SetMapEnablerRuleSetByTag(owner.pc, "gameplay", false);
        PlayerInput.ApplyMapEnablerRules(owner.pc);
    }
}
