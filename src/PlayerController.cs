/*
 * Gathers references to the player's other components and Rewired player 0 in Awake, so other
 * scripts can reach them through one object, such as GameController.Instance.pc.
 */
using UnityEngine;
using DG.Tweening;
using Rewired;

public class PlayerController : MonoBehaviour
{
    public PlayerInput input;
    public PlayerMovement movement;
    public PlayerInventory inventory;
    public PlayerStats stats;
    public PlayerInteract interact;
    public Player rewiredPlayer;
    public PlayerAudio audio;

    public string lastAltarScene;
    public string lastAltarID;

    private void Awake()
    {
        InitPlayer();
    }
    void InitPlayer()
    {
        input = GetComponent<PlayerInput>();     
        movement = GetComponent<PlayerMovement>();
        stats = GetComponent<PlayerStats>();
        // Only the inventory is searched on child objects; the other components must sit on this
        // same GameObject.
        inventory = GetComponentInChildren<PlayerInventory>();
        interact = GetComponent<PlayerInteract>();
        rewiredPlayer = ReInput.players.GetPlayer(0);
        audio = GetComponent<PlayerAudio>();
    }
}
