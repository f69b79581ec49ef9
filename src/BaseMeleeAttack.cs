using UnityEngine;

public class BaseMeleeAttack : MonoBehaviour
{

    public PlayerController player;

    public Vector3 hitBoxHalfSize;

    public Vector3 hitBoxOffset;

    private Vector3 hitBoxCenter;

    [SerializeField] public int damage;

    public Animator anim;

    public AudioSource audioSource;
    public AudioClip attackClip;

    public LayerMask hitLayerMask;

    private void Start()
    {
        player = FindObjectOfType<PlayerController>();
        anim = transform.parent.GetComponentInChildren<Animator>();
    }

    /// <summary>
    /// Attack only plays the sound; damage is dealt later when an animation event reaches
    /// CheckHitbox.
    /// </summary>
    public void Attack()
    {
       
            audioSource.PlayOneShot(attackClip);

    }

    public void EndAttack()
    {
    }

    //Checks if player is within melee hit box during an attack
    public void CheckHitbox()
    {
        // The offset turns with this transform, as the box itself does.
        hitBoxCenter = this.transform.position + this.transform.rotation * hitBoxOffset;

        Collider[] hitColliders = Physics.OverlapBox(hitBoxCenter, hitBoxHalfSize, transform.rotation, hitLayerMask);

        for (int i = 0; i < hitColliders.Length; i++)
        {
            Debug.Log("Enemy hit: " + hitColliders[i].name);

            // Damage goes through the cached player, not the hit collider, so it lands once for the
            // first Player-tagged collider found.
            if (hitColliders[i].transform.CompareTag("Player"))
            {
                Damage damage = new Damage(this.gameObject, this.damage);
                player.stats.TakeDamage(damage);
                Debug.Log(this.transform.parent + " hit Player for " + this.damage);
                break;
            }
        }

    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;

        // rotation something
        Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.localScale);

        Gizmos.DrawCube(hitBoxOffset, new Vector3(hitBoxHalfSize.x*2, hitBoxHalfSize.y*2, hitBoxHalfSize.z*2));
    }

}
