using UnityEngine;

public class BaseEnemyMeleeAttack : MonoBehaviour
{

    //Collider for weapon hitbox
    private Collider hitbox;

    //Damage Value
    public float damage;

    // Start is called before the first frame update
    void Start()
    {
        // The weapon hitbox starts disabled and is switched only from attack animation events.
        hitbox = GetComponent<Collider>();
        hitbox.enabled = false;
    }

    //Called by attack animation
    private void OnAttackStart()
    {
       hitbox.enabled = true;
    }

    private void OnAttackEnd()
    {
        hitbox.enabled = false;

    }
}
