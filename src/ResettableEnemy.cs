using UnityEngine;

public class ResettableEnemy : Resettable
{
    public Enemy owner;
    public Vector3 position;
    public Quaternion rotation;
    public int health;

    /// <summary>
    /// Registers with the scene's ResetWorld, which must exist. Records position, rotation and
    /// health at Start as the state to restore.
    /// </summary>
    void Start()
    {
        resetWorld = FindObjectOfType<ResetWorld>();
        resetWorld.RegisterResettableObject(this);

        owner = GetComponent<Enemy>();
        position = owner.transform.position;
        rotation = owner.transform.rotation;
        health = owner.health;
    }

    /// <summary>
    /// Puts the enemy back at its recorded position and health, alive.
    /// </summary>
    public override void OnReset()
    {
        owner.transform.position = position;
        owner.transform.rotation = rotation;
        owner.health = health;
        owner.dead = false;
        // This is a horrible, horrible, disgusting, foul, rank, smelly, degenorate hacky way to fix a behavior tree bug
        // The bug is the BT used by Enemies will take their target and move them towards it, but at some seemingly arbitrary point it stops moving them and starts rotating them
        // DO NOT remove this code unless you have fixed why the behavior is having a lack of success.
        owner.behavior.DisableBehavior();
        owner.agent.enabled = false;
        owner.behavior.EnableBehavior();
        owner.agent.enabled = true;
        // And boom. It works. God, please forgive me for coding such a abomination.

        owner.rigidbody.isKinematic = false;
        // Physics and collision are switched back on so the restored enemy moves and can be hit
        // again.
        owner.rigidbody.useGravity = true;
        owner.collider.enabled = true;
        // Rebind returns the Animator to its default state.
        owner.anim.Rebind();
    }
}
