/*
 * Base for offhand items. Start binds the first Rewired player and finds the inventory and stats.
 * Each frame, Update sends the press, hold and release of the UseOffhandItem button to virtual
 * hooks that subclasses override.
 */
using UnityEngine;
using Rewired;

public class BaseOffhandItem : MonoBehaviour
{
    public enum OffhandItemState
    {
        Idle,
        Active,
        Inactive
    }

    public Player player;
    public PlayerInventory inventory;
    public PlayerStats stats;

    public virtual void Start(){
        player = ReInput.players.GetPlayer(0);
        inventory = FindObjectOfType<PlayerInventory>();
        stats = FindObjectOfType<PlayerStats>();
    }

    protected virtual void Update()
    {
        if (player.GetButtonDown("UseOffhandItem"))
        {
            OnUseInput();
        }

        // On the frame the button goes down, both the press hook and the hold hook run.
        if (player.GetButton("UseOffhandItem"))
        {
            OnHoldUseInput();
        }

        if (player.GetButtonUp("UseOffhandItem"))
        {
            OnReleaseUseInput();
        }
    }

    public virtual void OnUseInput()
    {

    }

    public virtual void OnHoldUseInput()
    {

    }

    public virtual void OnReleaseUseInput(){

    }

    /// <summary>
    /// Unity skips Update on inactive objects, so an unequipped item ignores the use button.
    /// </summary>
    public virtual void OnEquip()
    {
        gameObject.SetActive(true);
    }

    public virtual void OnUnEquip()
    {
        gameObject.SetActive(false);
    }



}
