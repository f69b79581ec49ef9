using UnityEngine;
using Rewired;

//a state manager for the game s.t it can have a gameplay state, a pause menu state, an inventory state
public class GameStateManager : StateMachine
{
    public Player playerInput;
    public PlayerController pc;

    private void Start()
    {
        playerInput = ReInput.players.GetPlayer(0);
        pc = FindObjectOfType<PlayerController>();
        ChangeState<GameplayGameState>();
    }

    public void Update()
    {
        CurrentState.UpdateState();
    }
}

/// <summary>
/// Base for the game states; each one expects a GameStateManager on the same GameObject.
/// </summary>
public class GameState : State
{
    public GameStateManager owner;

    private void Awake()
    {
        owner = GetComponent<GameStateManager>();
    }
}
