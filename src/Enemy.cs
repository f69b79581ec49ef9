/*
 * Tracks an enemy's health and drives its animation and death. Start caches the components on this
 * object and fills health from maxHealth. Update sets the running animation while the NavMeshAgent
 * moves. TakeDamage subtracts each hit and either plays a hurt reaction or calls Die once health
 * reaches zero. Die disables the behavior tree, agent, physics and collider, sets dead so later
 * hits and Update do nothing, and asks the optional drop component for loot.
 */
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.AI;

public class Enemy : MonoBehaviour
{

    [System.NonSerialized] public int health;
    [SerializeField] private int maxHealth;

    [System.NonSerialized] public Rigidbody rigidbody;

    [System.NonSerialized] public BehaviorTree behavior;

    [System.NonSerialized] public new Collider collider;

    [System.NonSerialized] public NavMeshAgent agent;

    public Animator anim;

    public AnimationState prevState;

    public AudioSource audioSource;

    public DropItemOnDeath drop;
    public bool dead;

    public AudioClip awakeClip;
    public AudioClip idleClip;
    public AudioClip hurtClip;
    public AudioClip deathClip;

    // Start is called before the first frame update
    void Start()
    {
        rigidbody = GetComponent<Rigidbody>();
        collider = GetComponent<Collider>();
        behavior = GetComponent<BehaviorTree>();
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponentInChildren<Animator>();
        audioSource = GetComponent<AudioSource>();
        drop = GetComponent<DropItemOnDeath>();
        health = maxHealth;
        dead = false;


    }

    public void Update()
    {
        if (dead == false)
        {
            // Any non-zero agent velocity counts as running.
            if (agent.velocity != new Vector3(0, 0, 0))
            {
                anim.SetBool("running", true);

            }
            else
            {
                anim.SetBool("running", false);
            }
        }
    }

    public void TakeDamage(Damage damage)
    {
        if(dead == false)
        {

            // With maxHealth 10, three hits of 4 leave 6, then 2, then -2, and only the third
            // calls Die.
            health -= damage.amount;

            Debug.Log(gameObject.name + " took " + (damage.amount) + " damage.");

            if (health <= 0)
            {
                Die();
            }
            else
            {
                audioSource.PlayOneShot(hurtClip);

                // The int overload excludes its upper bound, so rand is 1 or 2 and fires either
                // the hit1 or the hit2 trigger.
                int rand = UnityEngine.Random.Range(1, 3);

                anim.SetTrigger("hit" + rand);
            }
        }
    }

    private void Die()
    {

        Debug.Log(this.gameObject.name + "is dead!");

        anim.SetTrigger("death");
        behavior.DisableBehavior();
        agent.enabled = false;

        rigidbody.isKinematic = true;
        rigidbody.useGravity = false;

        collider.enabled = false;

        dead = true;

        audioSource.PlayOneShot(deathClip);

        // DropItemOnDeath is optional; an enemy without one drops nothing.
        if (drop != null)
        {
            drop.DropItem();
        }

    }

}
