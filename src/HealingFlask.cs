/*
 * Quick-heal ability with limited uses. Each Quick Heal press heals only if the player holds
 * Umbral Vessel, is below base health and has uses left; it then spends a use and refreshes the
 * flask UI.
 */
using UnityEngine;
using Rewired;

public class HealingFlask : BaseAbility
{

    [SerializeField] private int maxUses;
    public int healAmount;
    public int uses;

    private void Awake() {
        stats = GetComponentInParent<PlayerStats>();
        uses = maxUses;
    }

    private void Start() {
        player = ReInput.players.GetPlayer(0);
    }

    private void Update() {
        if(player.GetButtonDown("Quick Heal")){
            OnHeal();
        }
    }

    public override void OnEquip()
    {
        base.OnEquip();
        GameController.Instance.ui.flaskUI.SetFlaskInstance(this);
    }

    public void OnHeal(){
        if(GameController.Instance.pc.inventory.HasAbility("Umbral Vessel")){
            // Example: with maxUses 3, three heals leave uses at 0, and later presses do nothing
            // until ResetFlask.
            if(stats.CurrentHealth < stats.BaseHealth && uses > 0 ){
                stats.AddHealth(healAmount);
                uses --;
                GameController.Instance.ui.flaskUI.UpdateNumberOfFlaskPips();
            }
        }
    }

    public void ResetFlask(){
        uses = maxUses;
        GameController.Instance.ui.flaskUI.UpdateNumberOfFlaskPips();
    }
}
