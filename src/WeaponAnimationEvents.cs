/*
 * Sits on the animator's GameObject and exposes public methods that set the parent weapon's state,
 * pause and resume the reload animation, eject shells or casings from object pools, and forward
 * melee hit checks to MeleeFireType. The pause sets the animator speed to zero and lets Update
 * restore it after totalReloadTime seconds. The currentState set here is what the fire and reload
 * types check before acting.
 */
using UnityEngine;

public class WeaponAnimationEvents : MonoBehaviour
{
    public BaseWeapon weapon;
    public Animator anim;

    float storedSpeed;
    float length, timer;

    public bool reloadPaused;

    public Transform shellSpawnPoint;
    public GameObject shellPrefab;
    public ObjectPooler shellPool;

    public Transform casingSpawnPoint;
    public GameObject casingPrefab;
    public ObjectPooler casingPool;

    public void Start()
    {
        weapon = GetComponentInParent<BaseWeapon>();

        anim = GetComponent<Animator>();

        // The pause length is read once at Start, so it is the weapon's totalReloadTime at that
        // moment.
        length = weapon.totalReloadTime;
        timer = 0f;
    }

    public void Update()
    {
        if(reloadPaused)
        {
            timer += Time.deltaTime;
        }

        // The timer grows only while paused and unpausing resets it, so each pause lasts about
        // length seconds.
        if(timer >= length)
        {
            UnpauseReloadAnimationEvent();
        }
    }

    public void PauseReloadAnimationEvent()
    {
        Debug.Log("paused reload");

        // The current speed is stored so that resuming returns the animator to it.
        storedSpeed = anim.speed; 
        anim.speed = 0;
        reloadPaused = true;
    }

    public void UnpauseReloadAnimationEvent()
    {     
        Debug.Log("unpaused reload");

        anim.speed = storedSpeed;
        timer = 0f;
        reloadPaused = false;
    }

    public void SetReloadingState()
    {
        weapon.currentState = BaseWeapon.WeaponState.Reloading;
    }

    public void SetFiringState()
    {
        weapon.currentState = BaseWeapon.WeaponState.Firing;
    }

    public void SetIdleState()
    {
        weapon.currentState = BaseWeapon.WeaponState.Idle;
    }
        
    public void SpawnShells()
    {
        if(shellPrefab == null || shellSpawnPoint == null)
        {
            return;
        }

        // i runs through -1, 0 and 1, so three shells spawn half a unit apart along world x around
        // the spawn point.
        for (int i = -1; i < 2; i++)
        {
            GameObject shell = shellPool.GetPooledObject();

            // A null from the pool skips that shell.
            if (shell != null)
            {
                shell.SetActive(true);

                shell.transform.position = shellSpawnPoint.position + new Vector3(i / 2f, 0, 0);
                shell.transform.rotation = transform.rotation;

                // Each shell gets a small upward impulse plus a random sideways push, applied at
                // the spawn point.
                shell.GetComponent<Rigidbody>().AddForceAtPosition(Vector3.up * 0.01f + -Vector3.right * Random.Range(-0.01f, 0.01f), shellSpawnPoint.position, ForceMode.Impulse);
            }
        }
    }

    public void EjectCasting()
    {
        if(casingPrefab == null || casingSpawnPoint == null)
        {
            return;
        }

        GameObject casing = casingPool.GetPooledObject();

        if (casing != null)
        {
            casing.SetActive(true);

            casing.transform.position = casingSpawnPoint.position;
            casing.transform.rotation = casingSpawnPoint.rotation;

            // Casings are pushed out along the spawn point's right axis.
            casing.GetComponent<Rigidbody>().AddForceAtPosition(casingSpawnPoint.right * 0.02f, casingSpawnPoint.position, ForceMode.Impulse);
        }
    }

    /// <summary>
    /// Works only when the weapon's fire type is a MeleeFireType; for any other type the cast
    /// yields null.
    /// </summary>
    public void CheckHitbox()
    {
        (weapon.fire as MeleeFireType).CheckHitbox();
    }

}
