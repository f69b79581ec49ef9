/*
 * Relays the CheckHitbox animation event from the animated child to the BaseMeleeAttack found
 * under its parent.
 */
using UnityEngine;

public class EnemyMeleeAttackAnimationEvents : MonoBehaviour
{

    public BaseMeleeAttack owner;

    private void Start()
    {
        owner = transform.parent.GetComponentInChildren<BaseMeleeAttack>();
    }

    void CheckHitbox()
    {
        owner.CheckHitbox();
    }
}
