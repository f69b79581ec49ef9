using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseRangedAttack : MonoBehaviour
{
    //Projectile prefab
    public Transform projectilePrefab;

    //Where projectile is spawned
    public Transform projectileSpawnPoint;

    //Projectile speed
    [SerializeField] float speed;

    public Transform target;

    public Animator anim;

    public AudioSource audioSource;
    public AudioClip attackClip;
    // Start is called before the first frame update
    void Start()
    {
        anim = transform.parent.GetComponentInChildren<Animator>();
    }

    //Calls coroutine that waits for the attack animation to finish before creating the projectile
    public void Attack(Transform target)
    {
        // Returns immediately; the shot fires in a coroutine, so deactivating this object before
        // the delay ends cancels it.
        StartCoroutine(AttackRoutine(target));
    }

    public void EndAttack()
    {
    }

    public void Aim()
    {
        anim.SetTrigger("aim");
    }

    /// <summary>
    /// The target's position is read when the projectile spawns, after the 0.1 second delay.
    /// </summary>
    IEnumerator AttackRoutine(Transform target)
    {
        //This will need to be altered if a new attack animation is created
        yield return new WaitForSeconds(0.1f);
        audioSource.PlayOneShot(attackClip);
        CreateProjectile(target);

    }
    //Create projectile gameobject
    private void CreateProjectile(Transform target)
    {
        //Spawns a clone of projectile prefab, set projectile tag to "EnemyProjectile"
        Transform projectile = Instantiate(projectilePrefab, projectileSpawnPoint.position, projectileSpawnPoint.rotation);
        projectile.tag = "EnemyProjectile";

        //Get projectile component, set speed, set owner as this gameobject
        #region
        Projectile proj = projectile.GetComponent<Projectile>();
        proj.speed = speed;
        proj.owner = this.gameObject;
        #endregion

        //Set rotation of projectile prefab to look at target
        projectile.LookAt(target);
    }
}
