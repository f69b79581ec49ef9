using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// Issue 9: the arena's ranged, rocket and melee enemies (Valley.cs layout), their damage, death,
// drops and reset.
public class EnemyTests : Harness
{
    static Enemy Foe(string name) => Engine.Live<Enemy>().First(e => e.name == name);

    int Count(string text) => (Log.Length - Log.Replace(text, "").Length) / text.Length;

    // Runs frames until the condition holds (at most max frames), then asserts it.
    static void Until(Func<bool> done, int max = 400)
    {
        for (int i = 0; i < max && !done(); i++) Frames(1);
        Assert.True(done());
    }

    // Waits for the enemy's next "ranged attacking" log line.
    void NextShot(string enemy)
    {
        int n = Count(enemy + " ranged attacking Player");
        Until(() => Count(enemy + " ranged attacking Player") > n);
    }

    [Fact]
    public void RangedEnemyAimsAndShootsOnlyAPlayerInSight()
    {
        BootValley();
        Place(ValleyScene.RangedCoverSpot);
        Seconds(3);
        Assert.DoesNotContain("ranged attacking", Log);

        Place(ValleyScene.RangedSpot);
        Enemy ranged = Foe("Ranged Enemy");
        Until(() => ranged.anim.GetCurrentAnimatorStateInfo(0).IsName("aiming"));
        NextShot("Ranged Enemy");
        Until(() => Engine.Live<BulletProjectile>().Any(b => b.GetComponent<Rigidbody>().velocity.z < -19f), 8);   // flies at the player
        Assert.Equal("EnemyProjectile", Engine.Live<BulletProjectile>().Single().tag);
        Until(() => Log.Contains("Reducing shields! 15"));
        Assert.Equal(100, Player.stats.CurrentHealth);

        // The next bullet misses a player who stepped behind the wall: it hits the wall or ground.
        NextShot("Ranged Enemy");
        Seconds(0.1f);
        Place(ValleyScene.RangedCoverSpot);
        Until(() => !Engine.Live<BulletProjectile>().Any() && Engine.Live<ParticleSystem>().Any(p => p.name == "SparkImpact(Clone)"));
        Assert.Equal(15f, Player.stats.CurrentShields);
    }

    [Fact]
    public void RocketExplodesFadesAndSplashesUnlessAShieldIsNear()
    {
        BootValley();
        Place(ValleyScene.RocketSpot);
        Until(() => Engine.Live<Explosion>().Any());
        Assert.Equal(0f, Player.stats.CurrentShields);   // 25 splash on 25 shields
        Explosion ex = Engine.Live<Explosion>().Single();
        Seconds(0.5f);
        Assert.InRange(ex.pointLight.intensity, 0.1f, 4.9f);
        Assert.InRange(ex.transform.localScale.x, 0.1f, 0.9f);
        Seconds(0.6f);
        Assert.False(ex);

        // Back to the rocket, the offhand shield raised behind the player: the blast is blocked.
        Player.inventory.AddOffhandToInventory(Prefabs.Get("Offhand Shield"));
        Place(ValleyScene.RocketSpot, 180);
        NextShot("Rocket Enemy");
        Tap(KeyCode.Mouse1);
        Until(() => Log.Contains("blocked by shield!"));
        Assert.Equal(100, Player.stats.CurrentHealth);

        // Facing it, the shield parries the rocket back: its splash hurts the enemy.
        Place(ValleyScene.RocketSpot, 0);
        NextShot("Rocket Enemy");
        Tap(KeyCode.Mouse1);
        Until(() => Log.Contains("Rocket Enemy took 25 damage."));
        Assert.Equal(15, Foe("Rocket Enemy").health);
        Assert.Equal(100, Player.stats.CurrentHealth);
    }

    [Fact]
    public void MeleeEnemyStopsSwingsThroughItsClipAndResumes()
    {
        BootValley();
        Enemy melee = Foe("Melee Enemy");
        Collider weapon = melee.anim.GetComponent<BoxCollider>();
        Assert.False(weapon.enabled);   // BaseEnemyMeleeAttack.Start
        Place(ValleyScene.MeleeSpot);
        Until(() => Log.Contains("Melee Enemy melee attacking Player"));
        Assert.True(melee.agent.isStopped);
        Assert.Equal(25f, Player.stats.CurrentShields);
        Until(() => Log.Contains("hit Player for 15"));
        Assert.True(melee.anim.GetCurrentAnimatorStateInfo(0).IsName("attack"));   // the clip's CheckHitbox event
        Assert.True(weapon.enabled);   // between the clip's OnAttackStart and OnAttackEnd
        Assert.Equal(10f, Player.stats.CurrentShields);
        Until(() => Log.Contains("Melee Enemyending melee attack"));
        Assert.False(melee.agent.isStopped);
        Assert.False(weapon.enabled);
        Assert.DoesNotContain("Exception", Log);
    }

    [Fact]
    public void AttackTasksFailWhileTheirTargetIsUnset()
    {
        BootValley();
        Task<MeleeAttack>(Foe("Melee Enemy")).target.Value = null;
        Task<RangedAttack>(Foe("Ranged Enemy")).target.Value = null;
        Place(ValleyScene.MeleeSpot);
        Seconds(2);
        Place(ValleyScene.RangedSpot);
        Seconds(3);
        Assert.DoesNotContain("attacking", Log);
        Assert.DoesNotContain("Exception", Log);
    }

    static T Task<T>(Enemy enemy) =>
        ((BehaviorDesigner.Runtime.Tasks.Task[])typeof(BehaviorDesigner.Runtime.BehaviorTree)
            .GetField("tasks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .GetValue(enemy.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>())).OfType<T>().Single();

    [Fact]
    public void ShotsHurtThenKillAndTheDropFallsAndIsPickedUp()
    {
        BootValley();
        Place(ValleyScene.RangedSpot);
        Enemy ranged = Foe("Ranged Enemy");
        Seconds(0.3f);   // the pistol's fireRate since it was equipped
        Tap(KeyCode.Mouse0);
        Assert.Contains("Ranged Enemy took 10 damage.", Log);
        Assert.True(ranged.anim.GetCurrentAnimatorStateInfo(0).IsName("hit1") || ranged.anim.GetCurrentAnimatorStateInfo(0).IsName("hit2"));
        for (int i = 0; i < 2; i++) { Seconds(0.4f); Tap(KeyCode.Mouse0); }
        Assert.Contains("Ranged Enemyis dead!", Log);
        Assert.True(ranged.dead && ranged.rigidbody.isKinematic && !ranged.collider.enabled && !ranged.agent.enabled);

        BasePickup drop = Engine.Live<BasePickup>().Single(p => p.name.EndsWith("(Clone)"));
        int shots = Count("ranged attacking");
        Seconds(3);
        Assert.Equal(shots, Count("ranged attacking"));   // the tree stopped
        Assert.InRange(drop.transform.position.y, 0f, 0.9f);   // landed on the ground

        // Mistaken input: hitting the dead enemy again changes nothing.
        ranged.TakeDamage(new Damage(Player.gameObject, 10));
        Assert.Equal(3, Count("Ranged Enemy took 10 damage."));
        Assert.Equal(0, ranged.health);

        Place(drop.transform.position + new Vector3(0f, 1.05f, -3f));
        Hold(KeyCode.W);
        Until(() => !drop, 100);
    }
}
