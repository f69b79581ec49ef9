// Prefabs built in code (prefab files are not written): bullet impacts and their effects, shells
// and casings, the Peggle Gun's projectile, enemy bullets and rockets, and the explosion.
using UnityEngine;
using B = Host.Build;
using static Host.Build;

namespace Host
{
    public static partial class Prefabs
    {
        static void BuildProjectiles()
        {
            // Effects spawned by BulletImpact (particles that draw nothing here).
            GameObject blood = Register(B.Obj("BloodImpact"));
            blood.AddComponent<ParticleSystem>();
            GameObject spark = Register(B.Obj("SparkImpact"));
            spark.AddComponent<ParticleSystem>();

            // BulletImpact: spawned with hitCollider and position set, picks blood or sparks in
            // Start and destroys itself.
            GameObject impact = Register(B.Obj("BulletImpact"));
            BulletImpact bi = impact.AddComponent<BulletImpact>();
            bi.bloodImpactPrefab = blood;
            bi.sparkImpactPrefab = spark;

            // Shotgun shells and pistol/rifle casings, pooled by an ObjectPooler on the weapon.
            // No collider: they only tumble and fall until their timeout switches them off.
            Register(MakeShell("Shell"));
            Register(MakeShell("Casing"));

            // Peggle Gun projectile: moves and bounces by raycasts; the Rigidbody is only required.
            GameObject peggle = Register(B.Obj("PeggleProjectile"));
            Rigidbody prb = peggle.AddComponent<Rigidbody>();
            prb.isKinematic = true;
            prb.useGravity = false;
            Renderer(peggle, "PeggleBall");
            PeggleProjectile pp = peggle.AddComponent<PeggleProjectile>();
            pp.speed = 30f;
            pp.range = 100f;
            pp.maxBounces = 3;
            pp.physicsLayers = ShotMask;
            pp.impactPrefab = impact;
            GameObject trailObj = B.Obj("Trail", peggle.transform);
            TrailRenderer trail = trailObj.AddComponent<TrailRenderer>();
            Material trailMat = Mat("PeggleTrail");
            trailMat.color = Color.white;
            trail.material = trailMat;
            PeggleProjectileTrail ppt = trailObj.AddComponent<PeggleProjectileTrail>();
            ppt.trailMat = trailMat;
            ppt.trailFadeTime = 1f;
            pp.trail = trail;

            // Explosion left by a rocket: its light dims and it shrinks over timeToExist, then it
            // destroys itself.
            GameObject explosion = Register(B.Obj("Explosion"));
            Explosion ex = explosion.AddComponent<Explosion>();
            ex.timeToExist = 1f;
            GameObject lightObj = B.Obj("Light", explosion.transform);
            Light light = lightObj.AddComponent<Light>();
            light.intensity = 5f;
            ex.pointLight = light;
            explosion.AddComponent<ParticleSystem>();

            // Enemy bullet: BaseRangedAttack instantiates it, tags it EnemyProjectile and sets its
            // speed and owner; it flies along its forward from Start.
            GameObject bullet = Register(MakeEnemyProjectile("Enemy Bullet", 0.15f, "EnemyBullet"));
            BulletProjectile bp = bullet.AddComponent<BulletProjectile>();
            bp.speed = 20f;
            bp.maxDamage = 10;
            bp.impactPrefab = impact;

            // Rocket: explodes on contact with anything but shields and enemy projectiles.
            GameObject rocket = Register(MakeEnemyProjectile("Rocket", 0.25f, "Rocket"));
            RocketProjectile rp = rocket.AddComponent<RocketProjectile>();
            rp.speed = 12f;
            rp.maxDamage = 25;
            rp.damageRadius = 4f;
            rp.explosionPrefab = explosion;
            rp.impactPrefab = impact;
        }

        static GameObject MakeShell(string name)
        {
            GameObject go = B.Obj(name);
            go.transform.localScale = new Vector3(0.05f, 0.05f, 0.1f);
            Rigidbody rb = go.AddComponent<Rigidbody>();
            rb.useGravity = true;
            Renderer(go, name);
            Shell shell = go.AddComponent<Shell>();
            B.Set(shell, "m_TimeOut", 1f);
            return go;
        }

        static GameObject MakeEnemyProjectile(string name, float radius, string material)
        {
            GameObject go = B.Obj(name);
            go.tag = "EnemyProjectile";
            Rigidbody rb = go.AddComponent<Rigidbody>();
            rb.useGravity = false;
            SphereCollider col = go.AddComponent<SphereCollider>();
            col.radius = radius;
            Renderer(go, material);
            Parryable parry = go.AddComponent<Parryable>();
            parry.highlightMaterial = Mat("ParryHighlight");
            // The perfect window (1 to 2.5 m) is the near part of the raised shield's reach (0.6 to
            // 3 m) and wider than three steps of a bullet: a shield raised as the shot lights up
            // meets it inside the window; one raised early meets it at the far edge and reflects it.
            parry.minParryDistance = 1f;
            parry.maxParryDistance = 2.5f;
            return go;
        }
    }
}
