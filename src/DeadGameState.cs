/*
 * Death state: on entry it swaps gameplay input for menu input and unequips the weapon. Holding
 * Accept returns to gameplay, and on exit it respawns the player and turns menu input off.
 */
using UnityEngine;
using Rewired;

public class DeadGameState : GameState
{
    public override void Enter()
    {
        base.Enter();

        // disable player control
        PlayerInput.SetMapEnablerRuleSetByTag(owner.pc, "gameplay", false);
        PlayerInput.SetMapEnablerRuleSetByTag(owner.pc, "menu", true);
        PlayerInput.ApplyMapEnablerRules(owner.pc);
        owner.pc.inventory.currentWeapon.OnUnEquip();
    }

    public override void UpdateState(){
        base.UpdateState();
        if(GameController.Instance.pc.rewiredPlayer.GetButton("Accept")){
            owner.ChangeState<GameplayGameState>();
        }
    }

    public override void Exit()
    {
        base.Exit();
        // enable player control
        RespawnPlayer();
        PlayerInput.SetMapEnablerRuleSetByTag(owner.pc, "menu", false);
        PlayerInput.ApplyMapEnablerRules(owner.pc);
    }

    private void RespawnPlayer(){
        // With no recorded altar ID, the player goes to the default spawn point in the current
        // scene. Otherwise the altar coroutine loads the altar's scene if needed and places the
        // player there.
        if(owner.pc.lastAltarID == ""){
            GameController.Instance.state.ChangeState<GameplayGameState>();
            GameController.Instance.SpawnPlayer("default");
        }
        else{
            StartCoroutine(GameController.Instance.LoadNewLevelViaAltar(owner.pc.lastAltarScene, owner.pc.lastAltarID));
        }
        // These lines run straight away, before the altar coroutine has finished any scene load it
        // started.
        GameController.Instance.pc.inventory.EquipWeapon(GameController.Instance.pc.inventory.currentWeapon.type);
        GameController.Instance.pc.stats.AddHealth(GameController.Instance.pc.stats.MaxHealth);
        GameController.Instance.pc.inventory.GiveBaselineAmmo();
    }
}
