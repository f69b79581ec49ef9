// Weapon prefabs built in code (prefab and WeaponData asset files are not written): Pickaxe,
// Handgun, Rifle, Shotgun and Peggle Gun, each with its WeaponData, fire type, reload type,
// muzzle flash, sway, recoil, audio, and a first child "Mesh" whose Animator clips call
// WeaponAnimationEvents.
using UnityEngine;
using B = Host.Build;
using static Host.Build;

namespace Host
{
    public static partial class Prefabs
    {
        /// <summary>
        /// Runs after BuildProjectiles in Build, because the builders look up "BulletImpact",
        /// "Casing", "Shell" and "PeggleProjectile" with Get, which throws for a name not yet
        /// registered.
        /// </summary>
        static void BuildWeapons()
        {
            BuildPickaxe();
            BuildHandgun();
            BuildRifle();
            BuildShotgun();
            BuildPeggleGun();
        }

        /// <summary>
        /// Fills the values all five weapons share; the sfx string names the asset and prefixes
        /// every clip, so "Rifle" gives "RifleData", "RifleFire1", "RifleFire2", "RifleReload" and
        /// so on. Callers override single fields such as maxRecoilX after this returns.
        /// </summary>
        static WeaponData NewWeaponData(BaseWeapon.WeaponType type, AmmoType.AmmoTypes ammo, float fireRate, int damage,
            int maxAmmo, int magazineSize, float reloadTime, float range, float spread, string sfx)
        {
            WeaponData d = B.Data<WeaponData>();
            d.name = sfx + "Data";
            d.type = type;
            d.ammoType = ammo;
            d.fireRate = fireRate;
            d.damage = damage;
            d.maxAmmo = maxAmmo;
            d.magazineSize = magazineSize;
            d.totalReloadTime = reloadTime;
            d.range = range;
            d.muzzleFlashLength = 0.05f;
            d.maxRecoilX = 2f;
            d.maxRecoilY = 0f;
            d.recoilSpeed = 0.05f;
            d.swayAmount = 0.02f;
            d.maxSwayAmount = 0.05f;
            d.swaySmooth = 0.1f;
            d.smoothRotation = 0.1f;
            d.tiltAngle = 2f;
            d.spreadX = spread;
            d.fireSFX = new AudioClip[] { Clip(sfx + "Fire1", 0.3f), Clip(sfx + "Fire2", 0.3f) };
            // The reload sound is made exactly as long as the reload time, so it ends when the
            // reload does.
            d.reloadSFX = Clip(sfx + "Reload", reloadTime);
            d.dryFireSFX = Clip(sfx + "DryFire", 0.2f);
            d.equipSFX = Clip(sfx + "Equip", 0.3f);
            d.chargeUpSFX = Clip(sfx + "ChargeUp", 0.5f);
            d.holdingSFX = Clip(sfx + "Holding", 1f);
            return d;
        }

        /// <summary>
        /// The weapon shell every weapon shares: root with the inventory item, weapon, fire and
        /// reload types, sway, recoil and audio; first child "Mesh" with the Animator,
        /// WeaponAnimationEvents and WeaponBob; the animator's Idle state (the default).
        /// </summary>
        static GameObject MakeWeapon<TWeapon, TFire>(string name, WeaponData data, string description,
            out TFire fire, out WeaponAnimationEvents events, out Animator anim)
            where TWeapon : BaseWeapon where TFire : BaseFireType
        {
            GameObject go = B.Obj(name);

            // Created before any other child so it stays the first one; AddMuzzleFlash, AddPool
            // and the Peggle Gun's children are all added later.
            GameObject mesh = B.Obj("Mesh", go.transform);   // first child: BaseWeapon.mesh
            mesh.transform.localPosition = new Vector3(0.3f, -0.3f, 0.5f);
            Renderer(mesh, name);
            anim = mesh.AddComponent<Animator>();
            // Idle is added before any other state; each builder then adds its own Fire or Swing
            // state and, for guns, Reload.
            anim.AddState("Idle", 1f);
            events = mesh.AddComponent<WeaponAnimationEvents>();
            WeaponBob bob = mesh.AddComponent<WeaponBob>();
            bob.amplitude = 0.02f;
            bob.period = 0.2f;

            // The item takes the object's name, so its icon is looked up as name plus "Icon", for
            // example "HandgunIcon".
            WeaponInventoryItem item = Item<WeaponInventoryItem>(go, description);
            TWeapon weapon = go.AddComponent<TWeapon>();
            fire = go.AddComponent<TFire>();
            go.AddComponent<BaseReloadType>();
            WeaponSway sway = go.AddComponent<WeaponSway>();
            WeaponRecoil recoil = go.AddComponent<WeaponRecoil>();
            go.AddComponent<AudioSource>();
            item.weapon = weapon;

            // BaseWeapon.Awake finds fire, reload, sway, anim and muzzleFlash itself.
            weapon.data = data;
            weapon.recoil = recoil;
            sway.owner = weapon;
            recoil.owner = weapon;

            // Every weapon gets the shared impact prefab and ShotMask, so hitscan passes through
            // the Ignore Raycast, Player and Shield layers.
            fire.bulletImpactPrefab = Get("BulletImpact");
            fire.hitscanLayerMask = ShotMask;
            // Both flags start false here; AddMuzzleFlash and BuildPeggleGun set them true, so
            // those calls have to come after MakeWeapon.
            B.Set(fire, "projectileBased", false);
            B.Set(fire, "hasMuzzleFlash", false);

            events.weapon = weapon;
            events.anim = anim;
            return go;
        }

        /// <summary>A "MuzzleFlash" child with a MeshRenderer, shown by MuzzleFlash.FlashSingle.</summary>
        static void AddMuzzleFlash(GameObject weapon, BaseFireType fire)
        {
            GameObject flashObj = B.Obj("MuzzleFlash", weapon.transform);
            flashObj.transform.localPosition = new Vector3(0.3f, -0.2f, 1f);
            Renderer(flashObj, "MuzzleFlash");
            // The MuzzleFlash component sits on the weapon root and is pointed at the child, whose
            // renderer receives one of the three materials.
            MuzzleFlash flash = weapon.AddComponent<MuzzleFlash>();
            flash.muzzleFlash = flashObj;
            flash.muzzleRenderer = flashObj.GetComponent<MeshRenderer>();
            flash.flashSprites = new Material[] { Mat("MuzzleFlash1"), Mat("MuzzleFlash2"), Mat("MuzzleFlash3") };
            B.Set(fire, "hasMuzzleFlash", true);
        }

        /// <summary>A pool of casings (EjectCasting) or shells (SpawnShells) with its spawn point.</summary>
        static ObjectPooler AddPool(GameObject weapon, string prefab, int amount, out Transform spawn)
        {
            // The spawn point and the pool are both children of the weapon root. The pool fills
            // from the registered prefab of the same name, which must already exist.
            GameObject spawnObj = B.Obj(prefab + "Spawn", weapon.transform);
            spawnObj.transform.localPosition = new Vector3(0.35f, -0.25f, 0.6f);
            spawn = spawnObj.transform;
            GameObject poolObj = B.Obj(prefab + "Pool", weapon.transform);
            ObjectPooler pool = poolObj.AddComponent<ObjectPooler>();
            pool.objectToPool = Get(prefab);
            pool.amountToPool = amount;
            return pool;
        }

        /// <summary>
        /// Reload clip: SetReloadingState as it starts, SetIdleState just before it ends (so the
        /// state is back to Idle before the animator returns to Idle), lasting totalReloadTime.
        /// </summary>
        static void AddReloadClip(Animator anim, float length)
        {
            // Both the trigger and the state are named "Reload". With a length of 1.5 s,
            // SetReloadingState fires at 0 s and SetIdleState at 1.425 s.
            anim.AddState("Reload", length, Event(0f, "SetReloadingState"), Event(length * 0.95f, "SetIdleState"));
            anim.AddTrigger("Reload", "Reload");
        }

        static void BuildPickaxe()
        {
            // The Pickaxe uses no ammo and has zero max ammo and magazine, a 2 m range and no
            // spread. It also has no muzzle flash and no recoil, both cleared below.
            WeaponData data = NewWeaponData(BaseWeapon.WeaponType.Pickaxe, AmmoType.AmmoTypes.None,
                0.6f, 25, 0, 0, 1f, 2f, 0f, "Pickaxe");
            data.muzzleFlashLength = 0f;
            data.maxRecoilX = 0f;
            GameObject go = MakeWeapon<BaseWeapon, MeleeFireType>("Pickaxe", data,
                "A miner's pickaxe. Swing it at anything that gets too close.", out MeleeFireType fire,
                out WeaponAnimationEvents events, out Animator anim);
            // The swing: CheckHitbox hits everything in the box in front of the player.
            fire.hitBoxHalfSize = new Vector3(1f, 1f, 1.25f);
            // With these half sizes the whole box is 2 x 2 x 2.5 m.
            fire.hitBoxOffset = new Vector3(0f, 0f, 0f);
            fire.goreFX = Clip("PickaxeGore", 0.4f);
            fire.thudFX = Clip("PickaxeThud", 0.3f);
            // The "Fire" trigger leads to Swing, so the Pickaxe has no Fire state. The hit is
            // checked 0.2 s into the 0.5 s swing.
            anim.AddState("Swing", 0.5f, Event(0.2f, "CheckHitbox"));
            anim.AddTrigger("Fire", "Swing");
            Register(go);
        }

        static void BuildHandgun()
        {
            // The arguments are: fire rate 0.3, damage 10, 250 max ammo, a 12-round magazine, a 1
            // s reload, 100 m range and 0.01 spread. The pool holds 6 casings and the Fire clip
            // lasts 0.25 s.
            WeaponData data = NewWeaponData(BaseWeapon.WeaponType.Pistol, AmmoType.AmmoTypes.Light,
                0.3f, 10, 250, 12, 1f, 100f, 0.01f, "Handgun");
            BuildCasingGun<Pistol, SemiAutomaticFireType>("Handgun", data,
                "A reliable sidearm. Fires one round per pull.", 6, 0.25f);
        }

        static void BuildRifle()
        {
            WeaponData data = NewWeaponData(BaseWeapon.WeaponType.Rifle, AmmoType.AmmoTypes.Heavy,
                0.1f, 8, 250, 30, 1.5f, 100f, 0.02f, "Rifle");
            // This lowers the shared default of 2 to 1.
            data.maxRecoilX = 1f;
            // The Rifle uses a pool of 12 casings, twice the Handgun's, and a 0.08 s Fire clip.
            BuildCasingGun<BaseWeapon, AutomaticFireType>("Rifle", data,
                "An automatic rifle. Hold the trigger to keep firing.", 12, 0.08f);
        }

        /// <summary>Handgun and rifle: muzzle flash, a pool of casings thrown out by the Fire clip, the reload clip.</summary>
        static void BuildCasingGun<TWeapon, TFire>(string name, WeaponData data, string description, int casings, float fireLength)
            where TWeapon : BaseWeapon where TFire : BaseFireType
        {
            GameObject go = MakeWeapon<TWeapon, TFire>(name, data, description, out TFire fire,
                out WeaponAnimationEvents events, out Animator anim);
            AddMuzzleFlash(go, fire);
            // The casing prefab and the pool's objectToPool are the same registered "Casing"
            // object.
            events.casingPrefab = Get("Casing");
            events.casingPool = AddPool(go, "Casing", casings, out Transform spawn);
            events.casingSpawnPoint = spawn;
            // The casing is thrown out 0.02 s into the Fire clip.
            anim.AddState("Fire", fireLength, Event(0.02f, "EjectCasting"));
            anim.AddTrigger("Fire", "Fire");
            // The reload clip takes its length from the data, so the clip, the reload sound and
            // totalReloadTime agree.
            AddReloadClip(anim, data.totalReloadTime);
            Register(go);
        }

        static void BuildShotgun()
        {
            WeaponData data = NewWeaponData(BaseWeapon.WeaponType.Shotgun, AmmoType.AmmoTypes.Shells,
                0.8f, 6, 200, 6, 1.5f, 50f, 0.08f, "Shotgun");
            data.maxRecoilX = 4f;
            GameObject go = MakeWeapon<BaseWeapon, ShotgunFireType>("Shotgun", data,
                "A pump shotgun. Each shell fires a spread of pellets.", out ShotgunFireType fire,
                out WeaponAnimationEvents events, out Animator anim);
            // Six pellets per shot; the spread comes from spreadX 0.08 in the data.
            fire.numPellets = 6;
            AddMuzzleFlash(go, fire);
            events.shellPrefab = Get("Shell");
            // The pool holds 6 shells.
            events.shellPool = AddPool(go, "Shell", 6, out Transform spawn);
            events.shellSpawnPoint = spawn;
            // Three shells are thrown out as the pump comes back.
            anim.AddState("Fire", 0.6f, Event(0.3f, "SpawnShells"));
            anim.AddTrigger("Fire", "Fire");
            // This 1.5 s is a literal that matches the reloadTime passed to NewWeaponData above;
            // changing one means changing the other.
            AddReloadClip(anim, 1.5f);
            Register(go);
        }

        static void BuildPeggleGun()
        {
            WeaponData data = NewWeaponData(BaseWeapon.WeaponType.PeggleGun, AmmoType.AmmoTypes.Energy,
                0.5f, 15, 250, 10, 1.5f, 100f, 0f, "PeggleGun");
            // The projectile prefab comes from the registry, so BuildProjectiles must have run
            // first.
            data.projectilePrefab = Get("PeggleProjectile");
            // The registry and item name is "Peggle Gun" with a space, while the data and clip
            // prefix is "PeggleGun".
            GameObject go = MakeWeapon<BaseWeapon, PeggleFireType>("Peggle Gun", data,
                "Fires an energy ball that bounces off walls and hits harder with every bounce. Hold to aim, release to fire.",
                out PeggleFireType fire, out WeaponAnimationEvents events, out Animator anim);
            // This overrides the false value set in MakeWeapon, so the Peggle Gun fires its
            // projectile.
            B.Set(fire, "projectileBased", true);
            AddMuzzleFlash(go, fire);

            // ProjectilePoint (found by name) is where the shot leaves and where the path starts.
            GameObject point = B.Obj("ProjectilePoint", go.transform);
            point.transform.localPosition = new Vector3(0f, 0f, 0.8f);
            LineRenderer line = point.AddComponent<LineRenderer>();
            // The line starts hidden.
            line.enabled = false;
            DrawPegglePath path = point.AddComponent<DrawPegglePath>();
            path.totalBounces = 4;
            path.maxLength = 40f;
            fire.pegglePath = path;

            // The particles sit at the same local position as ProjectilePoint, where the shot
            // leaves.
            GameObject particles = B.Obj("HoldingParticles", go.transform);
            particles.transform.localPosition = new Vector3(0f, 0f, 0.8f);
            fire.holdingParticles = particles.AddComponent<ParticleSystem>();

            // Unlike the casing guns, this Fire state has no events.
            anim.AddState("Fire", 0.3f);
            anim.AddTrigger("Fire", "Fire");
            // This 1.5 s is a literal that matches the reloadTime given to NewWeaponData.
            AddReloadClip(anim, 1.5f);
            Register(go);
        }
    }
}
