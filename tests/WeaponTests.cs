/*
 * Drives the game in the Valley scene through simulated keys, mouse input and elapsed time, then
 * checks each weapon's state, ammo, log lines, spawned effects and sounds. Ready boots the scene,
 * places the player, equips a weapon and clears the log, so Count sees only the lines a test
 * produces itself. Inv and Gun are expression-bodied, so they are read again on every use and
 * always describe the weapon equipped at that moment. Find and Live look up scene objects by name.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using Xunit;

public class WeaponTests : Harness
{
    static readonly Vector3 SouthWall = new Vector3(0, 1.05f, -28.5f);   // facing 180: the wall 1 m ahead
    static PlayerInventory Inv => Player.inventory;
    static BaseWeapon Gun => Inv.currentWeapon;

    /// <summary>
    /// Regex.Escape makes the text match literally, so dots or brackets in a log line are not
    /// treated as patterns; the result is the number of non-overlapping occurrences in the whole
    /// log.
    /// </summary>
    int Count(string text) => Regex.Matches(Log, Regex.Escape(text)).Count;

    /// <summary>
    /// First throws if no object has the name, so a missing object fails the test at the lookup
    /// rather than at a later null access.
    /// </summary>
    static GameObject Find(string name) => Engine.Live<Transform>().First(t => t.name == name).gameObject;

    /// <summary>
    /// Unlike Find, counts only objects active in the hierarchy, so deactivated copies of an effect
    /// do not add to the total.
    /// </summary>
    static int Live(string name) => Engine.Live<Transform>().Count(t => t.gameObject.activeInHierarchy && t.name == name);

    /// <summary>Valley, at a spot facing a yaw, with weapon (1-5) in hand and its fire timer run out.</summary>
    void Ready(Vector3 spot, float yaw, KeyCode weapon)
    {
        BootValley();
        Place(spot, yaw);
        // Only the pickaxe and handgun are owned at boot, so slots 3 to 5 need the L key first;
        // KeyCode.Alpha1 to Alpha9 are consecutive enum values, which makes the comparison pick
        // out slots 3 and up.
        if (weapon >= KeyCode.Alpha3) Tap(KeyCode.L);
        Tap(weapon);
        // Gives the new weapon's fire timer time to run out, so the first shot in a test is not
        // held back by fireRate.
        Seconds(1);
        ClearLog();
    }

    [Fact]
    public void LoadoutKeysAndCyclingEquipOwnedWeaponsButNotWhileReloading()
    {
        BootValley();
        Assert.Equal(new[] { "Pickaxe", "Handgun" }, Inv.weapons.Select(w => w.name));
        Assert.Equal(BaseWeapon.WeaponType.Pistol, Gun.type);
        Tap(KeyCode.Alpha3);
        Assert.Contains("Weapon not found!", Log);
        Assert.Equal(BaseWeapon.WeaponType.Pistol, Gun.type);
        Tap(KeyCode.Q);   // last slot wraps to the first
        Assert.Equal(BaseWeapon.WeaponType.Pickaxe, Gun.type);
        Assert.Same(Gun.equipSFX, Gun.audio.lastOneShot);
        Assert.DoesNotContain("Can not play a disabled audio source", Log);
        Tap(KeyCode.Z);   // first slot wraps to the last
        Assert.Equal(BaseWeapon.WeaponType.Pistol, Gun.type);
        // Held for several frames, Q switches from Pistol to Pickaxe once, not once per frame.
        Hold(KeyCode.Q);
        Frames(4);        // held: one change only
        Release(KeyCode.Q);
        Assert.Equal(BaseWeapon.WeaponType.Pickaxe, Gun.type);
        Tap(KeyCode.Q);
        // Q from the pickaxe wraps forward to the pistol, and the pickaxe left behind is
        // deactivated.
        Assert.False(Inv.weapons[0].gameObject.activeSelf);
        Tap(KeyCode.L);
        Tap(KeyCode.Alpha4);
        Assert.Equal(BaseWeapon.WeaponType.Shotgun, Gun.type);
        // Half a second clears the pistol's 0.3 s fire timer, so the next press fires a round and
        // R then has a magazine to top up.
        Tap(KeyCode.Alpha2);
        Seconds(0.5f);
        Tap(KeyCode.Mouse0);
        Tap(KeyCode.R);
        Assert.Equal(BaseWeapon.WeaponState.Reloading, Gun.currentState);
        // While Reloading, neither a number key nor Q changes the weapon.
        Tap(KeyCode.Alpha1);
        Tap(KeyCode.Q);
        Assert.Equal(BaseWeapon.WeaponType.Pistol, Gun.type);
    }

    [Fact]
    public void PistolShotHitsEnemyOncePerFireRateWithBloodFlashAndHud()
    {
        Ready(ValleyScene.RangedSpot, 0, KeyCode.Alpha2);
        Hold(KeyCode.Mouse0);
        Frames(10);   // held: semi-automatic fires once
        Release(KeyCode.Mouse0);
        Assert.Contains("Fired and hit Ranged Enemy", Log);
        Assert.Contains("Ranged Enemy took 10 damage.", Log);
        Assert.Equal(1, Count("Fired and hit"));
        // One shot takes one round from the magazine; the HUD shows magazine, then reserve.
        Assert.Equal(11, Gun.currentAmmoInMag);
        Assert.Equal("11 | 100", Find("Ammo Counter").GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Equal(1, Live("BloodImpact(Clone)"));
        Tap(KeyCode.Mouse0);   // 0.22 s later: under fireRate 0.3
        Assert.Equal(1, Count("Fired and hit"));
        // From the spawn spot facing north the shot reaches the wall, which gives a spark effect
        // instead of blood.
        Place(ValleyScene.SpawnSpot);
        Seconds(0.3f);
        Tap(KeyCode.Mouse0);
        Assert.Contains("Fired and hit Wall North", Log);
        Assert.Equal(1, Live("SparkImpact(Clone)"));
        Assert.True(Gun.muzzleFlash.muzzleFlash.activeSelf);
        Frames(3);   // muzzleFlashLength 0.05 s
        Assert.False(Gun.muzzleFlash.muzzleFlash.activeSelf);
    }

    [Fact]
    public void RifleFiresEveryFireRateWhileHeldUntilTheMagazineIsEmpty()
    {
        Ready(ValleyScene.SpawnSpot, 0, KeyCode.Alpha3);
        // With no reserve the magazine cannot be refilled, so the held trigger stops exactly when
        // it is empty.
        Inv.ammo[1].currentAmmo = 0;
        Hold(KeyCode.Mouse0);
        Seconds(1);
        Assert.InRange(Count("Fired and hit"), 8, 10);   // fireRate 0.1 s
        Seconds(4);
        // Five seconds at 0.1 s could fire up to 50 rounds, but the 30-round magazine caps the
        // count.
        Assert.Equal(30, Count("Fired and hit"));
        Assert.Equal(0, Gun.currentAmmoInMag);
    }

    [Fact]
    public void ShotgunPressSpendsOneShellFiresAllPelletsAndThrowsShells()
    {
        Ready(SouthWall, 180, KeyCode.Alpha4);   // point-blank, so no pellet flies over the wall
        Tap(KeyCode.Mouse0);
        // One press sends six pellets into the wall yet takes only one shell from the magazine, 6
        // down to 5.
        Assert.Equal(6, Count("Fired and hit Wall South"));
        Assert.Equal(5, Gun.currentAmmoInMag);
        Seconds(0.3f);   // the pump's SpawnShells event
        Assert.Equal(3, Live("Shell(Clone)"));
    }

    [Fact]
    public void PickaxeSwingDamagesEnemyInItsBoxAndThudsOnAWall()
    {
        Ready(ValleyScene.MeleeSpot, 0, KeyCode.Alpha1);
        Enemy melee = Find("Melee Enemy").GetComponent<Enemy>();
        int before = melee.health;
        Tap(KeyCode.Mouse0);
        Assert.DoesNotContain("took", Log);   // damage waits for the swing's event
        Seconds(0.3f);
        Assert.Contains("Melee Enemy took 25 damage.", Log);
        Assert.Equal(before - 25, melee.health);
        Assert.Equal("PickaxeGore", Gun.audio.lastOneShot.name);
        // The second swing is at a wall, so its sound is the thud rather than the gore clip; the
        // one-second wait lets the first swing finish.
        Place(SouthWall, 180);
        Seconds(1);
        Tap(KeyCode.Mouse0);
        Seconds(0.3f);
        Assert.Equal("PickaxeThud", Gun.audio.lastOneShot.name);
    }

    [Fact]
    public void PeggleChargesShowsPathAndShotBouncesOffWallForDoubleDamage()
    {
        // From the rocket enemy's cell, aimed at its east wall so the shot comes back onto the enemy.
        Ready(new Vector3(54f, 1.05f, 25f), 45, KeyCode.Alpha5);
        // The Peggle gun's fire component carries the charge particles and the path preview
        // checked below.
        PeggleFireType fire = (PeggleFireType)Gun.fire;
        Hold(KeyCode.Mouse0);
        Frames(2);
        Assert.Equal(BaseWeapon.WeaponState.Holding, Gun.currentState);
        Assert.Equal("PeggleGunChargeUp", Gun.audio.clip.name);
        Assert.True(fire.holdingParticles.isPlaying);
        // After the charge-up clip, the source switches to a looping holding clip.
        Seconds(0.6f);
        Assert.True(Gun.audio.loop && Gun.audio.isPlaying && Gun.audio.clip.name == "PeggleGunHolding");
        Assert.True(fire.pegglePath.GetComponent<LineRenderer>().enabled);
        Assert.True(fire.pegglePath.path.Length >= 3);   // muzzle, wall, enemy...
        Release(KeyCode.Mouse0);
        Frames(1);
        // Releasing after a full charge fires one shot, 10 down to 9.
        Assert.Equal(9, Gun.currentAmmoInMag);
        PeggleProjectile shot = Object.FindObjectOfType<PeggleProjectile>();
        Assert.NotNull(shot);
        Seconds(1);
        Assert.Equal(1, Count("Rocket Enemy took"));   // once, then on through it
        Assert.Contains("Rocket Enemy took 30 damage.", Log);   // 15 x (1 + 1 bounce)
        Seconds(4);
        Assert.True(shot == null);   // gone after maxBounces or range

        // Let go within fireRate (0.5 s) of a shot: the charge stops with no shot.
        Tap(KeyCode.Mouse0);
        Hold(KeyCode.Mouse0);
        Frames(15);
        Release(KeyCode.Mouse0);
        Frames(1);
        // Only one round goes between the two presses, 9 down to 8, so the hold released inside
        // fireRate fires nothing.
        Assert.Equal(8, Gun.currentAmmoInMag);
        Assert.False(Gun.audio.isPlaying);
        Assert.False(fire.holdingParticles.isPlaying);
    }

    [Fact]
    public void ReloadRefillsFromReserveNeverPastItAndEmptyFireStartsOne()
    {
        Ready(ValleyScene.SpawnSpot, 0, KeyCode.Alpha2);
        // Three pistol shots 0.3 s apart, each past fireRate, take the magazine from 12 to 9.
        for (int i = 0; i < 3; i++) { Seconds(0.3f); Tap(KeyCode.Mouse0); }
        Assert.Equal(9, Gun.currentAmmoInMag);
        Assert.Equal(3, Live("Casing(Clone)"));   // EjectCasting in the fire clip
        // With only 2 reserve rounds, a reload can add 2 and no more: 9 + 2 = 11, leaving 0 in
        // reserve.
        Inv.ammo[0].currentAmmo = 2;
        Tap(KeyCode.R);
        Assert.Equal(BaseWeapon.WeaponState.Reloading, Gun.currentState);
        // The magazine count already shows the new total while the state is still Reloading.
        Assert.Equal(11, Gun.currentAmmoInMag);
        Assert.Equal(0, Gun.currentAmmoTotal);
        Seconds(1);
        Assert.Equal(BaseWeapon.WeaponState.Idle, Gun.currentState);
        // An empty magazine with reserve left turns the fire press into a reload, which takes all
        // 5 reserve rounds.
        Gun.currentAmmoInMag = 0;
        Inv.ammo[0].currentAmmo = 5;
        Tap(KeyCode.Mouse0);
        Assert.Equal("HandgunReload", Gun.audio.lastOneShot.name);
        Assert.Equal(BaseWeapon.WeaponState.Reloading, Gun.currentState);
        Assert.Equal(5, Gun.currentAmmoInMag);
    }

    [Fact]
    public void LookInputSwaysAndTiltsTheWeaponThenItSettles()
    {
        Ready(ValleyScene.SpawnSpot, 0, KeyCode.Alpha2);
        Vector3 rest = Gun.transform.localPosition;
        // Ten frames of rightward mouse motion build up sway; the weapon lags left by more than
        // 0.03.
        for (int i = 0; i < 10; i++) { Input.AddMouseDelta(5, 0); Frames(1); }
        Assert.True(Gun.transform.localPosition.x < rest.x - 0.03f);
        // localEulerAngles runs from 0 to 360, so a small leftward tilt reads as just under 360.
        Assert.InRange(Gun.transform.localEulerAngles.y, 180f, 359f);   // tilted against the turn
        Seconds(0.5f);
        // Without further input the weapon returns to its rest x within three decimals.
        Assert.Equal(rest.x, Gun.transform.localPosition.x, 3);
    }

    [Fact]
    public void EmptyMagazineWithNoReserveOnlyDryFires()
    {
        Ready(ValleyScene.SpawnSpot, 0, KeyCode.Alpha2);
        Gun.currentAmmoInMag = 0;
        Inv.ammo[0].currentAmmo = 0;
        Tap(KeyCode.Mouse0);
        Assert.Equal("HandgunDryFire", Gun.audio.lastOneShot.name);
        Assert.DoesNotContain("Fired", Log);
        Assert.Equal(BaseWeapon.WeaponState.Idle, Gun.currentState);
        Assert.Equal(0, Gun.currentAmmoInMag);

        // Held on an empty rifle: one dry fire each fireRate (0.1 s), not each frame.
        Tap(KeyCode.L);
        Tap(KeyCode.Alpha3);
        Seconds(1);
        Gun.currentAmmoInMag = 0;
        Inv.ammo[1].currentAmmo = 0;
        Hold(KeyCode.Mouse0);
        Frames(4);
        Release(KeyCode.Mouse0);
        // Four held frames lie inside the rifle's 0.1 s fireRate, so exactly one dry-fire sound is
        // playing.
        Assert.Equal(1, AudioSource.Audible().Count(s => s.clip == Gun.dryFireSFX));
    }
}
