// Part of the "Valley" scene, built in code since scene files are not written: the enemy arena in
// the east (three walled cells) and its ranged, rocket and melee enemies with their behaviour trees
// (coordinates in Valley.cs).
//
// An enemy: root (tag "Enemy", layer 0) with Rigidbody, CapsuleCollider (2 m tall, centred on the
// root), AudioSource, NavMeshAgent, Enemy, ResettableEnemy (after Enemy: its Start reads
// Enemy.health), DropItemOnDeath with a DropTable, and BehaviorTree (added last). Children:
//   0 "Mesh": renderer and the Animator (states idle, aiming, attack, hurt, hit1, hit2, death;
//     triggers of the same names, "aim" -> aiming). On the melee enemy it also holds the weapon
//     hitbox (BaseEnemyMeleeAttack + a trigger BoxCollider, off until the attack clip's
//     OnAttackStart/OnAttackEnd events) and EnemyMeleeAttackAnimationEvents, whose CheckHitbox the
//     attack clip calls; animation events reach only the Animator's object.
//   1 "Ranged Attack" (BaseRangedAttack, AudioSource, child "Projectile Spawn" 1 m ahead) or
//     "Melee Attack" (BaseMeleeAttack, its hit box 2 x 2 x 2 centred 1 m ahead by hitBoxOffset).
// The tree's target is the player (the Bootstrap scene's PlayerController, found active or not,
// since the player is switched off while the menu shows): HasLineOfSight gets its transform,
// RangedAttack/MeleeAttack its GameObject. SetupEnemyBehavior fills the shared "mesh" variable,
// which the SetTrigger tasks use as their target (the Animator lives on the mesh).
using System.Linq;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Unity.UnityAnimator;
using UnityEngine;
using UnityEngine.AI;
using B = Host.Build;
using static Host.Build;

namespace Host
{
    public static partial class ValleyScene
    {
        // Sight and melee boxes see everything but Ignore Raycast (triggers) and the offhand shield.
        static readonly LayerMask SightMask = ~((1 << Prefabs.IgnoreRaycastLayer) | (1 << Prefabs.ShieldLayer));
        static readonly LayerMask MeleeMask = ~(1 << Prefabs.IgnoreRaycastLayer);

        public static readonly Vector3 RangedEnemyPosition = new Vector3(45f, 1f, 35f);
        public static readonly Vector3 RocketEnemyPosition = new Vector3(55f, 1f, 35f);
        public static readonly Vector3 MeleeEnemyPosition = new Vector3(65f, 1f, 35f);

        static void BuildEnemies()
        {
            BuildArena();
            PlayerController player = Engine.Live<PlayerController>().FirstOrDefault();
            if (player == null) Debug.LogWarning("Valley: no PlayerController loaded; the enemies' trees have no target.");

            Ranged("Ranged Enemy", RangedEnemyPosition, 30, "Enemy Bullet", 20f, player);
            Ranged("Rocket Enemy", RocketEnemyPosition, 40, "Rocket", 12f, player);
            Melee("Melee Enemy", MeleeEnemyPosition, 50, player);
        }

        /// <summary>Cell walls 12 m tall: lower ones let the enemies see (and shoot) a player up on
        /// the high platform or the elevator in the west.</summary>
        static void BuildArena()
        {
            float[] xs = { 40f, 50f, 60f, 70f };
            foreach (float x in xs)
                Solid("Arena Wall x" + x, new Vector3(x, 6f, 25f), new Vector3(0.5f, 12f, 30.5f), "Rock");
            Solid("Arena Wall North", new Vector3(55f, 6f, 40f), new Vector3(30.5f, 12f, 0.5f), "Rock");
            // South wall with a 3 m gap at each cell's centre (x = 45, 55, 65).
            Solid("Arena Wall South 1", new Vector3(41.75f, 6f, 10f), new Vector3(3.5f, 12f, 0.5f), "Rock");
            Solid("Arena Wall South 2", new Vector3(50f, 6f, 10f), new Vector3(7f, 12f, 0.5f), "Rock");
            Solid("Arena Wall South 3", new Vector3(60f, 6f, 10f), new Vector3(7f, 12f, 0.5f), "Rock");
            Solid("Arena Wall South 4", new Vector3(68.25f, 6f, 10f), new Vector3(3.5f, 12f, 0.5f), "Rock");
        }

        static GameObject EnemyBody(string name, Vector3 pos, out Animator anim, params AnimationEvent[] attackEvents)
        {
            GameObject root = B.Obj(name, pos);
            root.tag = "Enemy";
            root.transform.rotation = Quaternion.Euler(0f, 180f, 0f);   // faces -z, toward its cell's gap

            GameObject mesh = B.Obj("Mesh", root.transform);
            Renderer(mesh, name);
            anim = mesh.AddComponent<Animator>();
            anim.AddState("idle", 1f);
            anim.AddState("aiming", 0.5f);
            anim.AddState("attack", 0.8f, attackEvents);
            anim.AddState("hurt", 0.3f);
            anim.AddState("hit1", 0.3f);
            anim.AddState("hit2", 0.3f);
            anim.AddState("death", 3600f);   // stays down
            anim.AddTrigger("aim", "aiming");
            anim.AddTrigger("attack", "attack");
            anim.AddTrigger("hurt", "hurt");
            anim.AddTrigger("hit1", "hit1");
            anim.AddTrigger("hit2", "hit2");
            anim.AddTrigger("death", "death");
            return root;
        }

        /// <summary>The root's components, in the order their Start needs, and last the BehaviorTree: setup,
        /// line of sight to the player, then the enemy's own tasks.</summary>
        static void EnemyComponents(GameObject root, int maxHealth, PlayerController player, SharedGameObject meshVar, params Task[] tasks)
        {
            Rigidbody rb = root.AddComponent<Rigidbody>();
            rb.useGravity = true;
            rb.mass = 80f;
            CapsuleCollider col = root.AddComponent<CapsuleCollider>();
            col.radius = 0.5f;
            col.height = 2f;
            Audio(root);
            root.AddComponent<NavMeshAgent>();
            Enemy enemy = root.AddComponent<Enemy>();
            B.Set(enemy, "maxHealth", maxHealth);
            enemy.hurtClip = Clip("Enemy Hurt", 0.5f);
            enemy.deathClip = Clip("Enemy Death", 1f);
            root.AddComponent<ResettableEnemy>();
            root.AddComponent<DropItemOnDeath>().dropTable = Prefabs.NewDropTable();
            root.AddComponent<BehaviorTree>().SetTasks(new Task[] {
                new SetupEnemyBehavior { meshReference = meshVar },
                new HasLineOfSight { target = Target(player), hitLayerMask = SightMask } }.Concat(tasks).ToArray());
        }

        static void Ranged(string name, Vector3 pos, int maxHealth, string projectile, float speed, PlayerController player)
        {
            GameObject root = EnemyBody(name, pos, out Animator anim);

            GameObject attackObj = B.Obj("Ranged Attack", root.transform);
            GameObject spawn = B.Obj("Projectile Spawn", attackObj.transform);
            spawn.transform.localPosition = new Vector3(0f, 0.3f, 1.2f);
            BaseRangedAttack attack = attackObj.AddComponent<BaseRangedAttack>();
            attack.projectilePrefab = Prefabs.Get(projectile).transform;
            attack.projectileSpawnPoint = spawn.transform;
            B.Set(attack, "speed", speed);
            attack.audioSource = Audio(attackObj);
            attack.attackClip = Clip(name + " Shot", 0.5f);

            SharedGameObject meshVar = new SharedGameObject();
            EnemyComponents(root, maxHealth, player, meshVar,
                new SetTrigger { targetGameObject = meshVar, trigger = "aim" },
                new RangedTakeAim(),
                new RangedAttack { target = TargetObject(player) },
                new Wait { waitDuration = 0.5f },
                new RangedEndAttack(),
                new Wait { waitDuration = 1.5f });
        }

        static void Melee(string name, Vector3 pos, int maxHealth, PlayerController player)
        {
            // The attack clip: the weapon hitbox on, the hit check, the hitbox off.
            GameObject root = EnemyBody(name, pos, out Animator anim,
                Event(0.3f, "OnAttackStart"), Event(0.35f, "CheckHitbox"), Event(0.5f, "OnAttackEnd"));
            GameObject mesh = anim.gameObject;
            BoxCollider weapon = mesh.AddComponent<BoxCollider>();
            weapon.isTrigger = true;
            weapon.center = new Vector3(0f, 0f, 0.8f);
            weapon.size = new Vector3(0.4f, 0.4f, 1.2f);
            mesh.AddComponent<BaseEnemyMeleeAttack>().damage = 15f;
            mesh.AddComponent<EnemyMeleeAttackAnimationEvents>();

            GameObject attackObj = B.Obj("Melee Attack", root.transform);
            BaseMeleeAttack attack = attackObj.AddComponent<BaseMeleeAttack>();
            attack.hitBoxHalfSize = new Vector3(1f, 1f, 1f);
            attack.hitBoxOffset = new Vector3(0f, 0f, 1f);
            attack.damage = 15;
            attack.hitLayerMask = MeleeMask;
            attack.audioSource = Audio(attackObj);
            attack.attackClip = Clip("Melee Swing", 0.5f);

            SharedGameObject meshVar = new SharedGameObject();
            EnemyComponents(root, maxHealth, player, meshVar,
                new MeleeAttack { target = TargetObject(player) },
                new SetTrigger { targetGameObject = meshVar, trigger = "attack" },
                new Wait { waitDuration = 0.8f },
                new MeleeEndAttack(),
                new Wait { waitDuration = 1.2f });
        }

        static SharedTransform Target(PlayerController player)
        {
            return new SharedTransform { Value = player != null ? player.transform : null };
        }

        static SharedGameObject TargetObject(PlayerController player)
        {
            return new SharedGameObject { Value = player != null ? player.gameObject : null };
        }
    }
}
