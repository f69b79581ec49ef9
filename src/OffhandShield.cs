/*
 * Timed parry shield. Pressing the offhand button shows the shield, enables its collider, costs
 * energy and starts a timer that hides the shield after shieldActivationDuration seconds. While
 * the shield is down, energy recharges each frame. Enemy projectiles with a Parryable component
 * that enter the shield are either mirrored off its forward face or, on a perfect parry, sent back
 * at their owner.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class OffhandShield : BaseOffhandItem
{
    #region Fields
        public Collider shieldCollider;
        public MeshRenderer shieldRenderer;

        /// <summary>
        /// Seconds the shield stays up after a press; currentShieldTimer counts up from 0 toward
        /// this value.
        /// </summary>
        public float shieldActivationDuration;
        public float currentShieldTimer;
        public bool shieldActive;

        public int energyDeductionPerUse;
    #endregion

    #region Overrides
        public override void Start()
        {
            base.Start();
            shieldCollider = GetComponent<Collider>();
            shieldRenderer = GetComponentInChildren<MeshRenderer>();
            shieldCollider.enabled = false;
            shieldRenderer.enabled = false;
            shieldActive = false;
        }

        protected override void Update()
        {
            base.Update();
            if (shieldActive)
            {
                // Example: with a 0.5 s duration at 60 fps, the timer reaches 0.5 on about the
                // 30th frame, and DisableShield resets it to 0.
                currentShieldTimer += Time.deltaTime;
                if (currentShieldTimer >= shieldActivationDuration)
                {
                    DisableShield();
                }
            }
            else
            {
                // Scaled by frame time, so stats gain EnergyRechargeRate per second while the
                // shield is down and nothing while it is up.
                stats.AddEnergy(stats.EnergyRechargeRate * Time.deltaTime);
            }
        }
    #endregion

    #region Methods
        /// <summary>
        /// Each press, even while the shield is already up, resets the timer to zero and deducts
        /// energyDeductionPerUse again.
        /// </summary>
        public override void OnUseInput()
        {
            base.OnUseInput();
            shieldCollider.enabled = true;
            shieldRenderer.enabled = true;
            shieldActive = true;
            currentShieldTimer = 0;
            stats.DeductEnergy(energyDeductionPerUse);
        }

        public void DisableShield()
        {
            shieldCollider.enabled = false;
            shieldRenderer.enabled = false;
            shieldActive = false;
            currentShieldTimer = 0;
        }

        /// <summary>
        /// A disabled collider raises no trigger events, so parries can only happen while the
        /// shield is active.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("EnemyProjectile"))
            {
                Parryable parryable = other.GetComponent<Parryable>();

                if (parryable) // if the shield can parry it (in case it encompasses an area where it shouldn't parry (behind the player) )
                {

                    if (parryable.IsPerfectParry())
                    {
                        // if it's a perfect parry, redirect the bullet to the original shooter
                        DeflectTowardTarget(other);
                    }
                    else
                    {
                        // reflect the bullet
                        // the difference between the two are small
                        Deflect(other);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the projectile's velocity across the plane facing the shield's forward direction
        /// and keeps its speed. Example: velocity (10, 0, -10) against forward (0, 0, 1) becomes
        /// (10, 0, 10).
        /// </summary>
        private void Deflect(Collider other)
        {
            Vector3 vel = other.attachedRigidbody.velocity;
            Vector3 normal = transform.forward;
            other.transform.rotation = Quaternion.LookRotation(Vector3.Reflect(vel, normal));
            // Using transform.forward works because the rotation was just set to look along the
            // reflected direction.
            other.attachedRigidbody.velocity = other.transform.forward * vel.magnitude;
        }

        /// <summary>
        /// Turns the projectile toward its owner's current position and keeps its speed; it needs a
        /// Projectile component with an owner set.
        /// </summary>
        private static void DeflectTowardTarget(Collider other)
        {
            Debug.Log("Perfect Parry!");
            //shoot the bullet back
            Projectile proj = other.GetComponent<Projectile>();
            other.transform.rotation = Quaternion.LookRotation(proj.owner.transform.position - other.transform.position);
            other.attachedRigidbody.velocity = other.transform.forward * other.attachedRigidbody.velocity.magnitude;
        }
    #endregion


}
