/*
 * Tests health, shields, energy, death and respawn against a ranged enemy in the Valley arena.
 * HurtBelow stands the player in its line of fire until health falls under a limit, then moves to
 * cover. PickUp places the player straight onto a west-column pickup and closes any pop-up. Until
 * steps single frames up to a limit and then asserts that the condition holds. Flask and FlaskPips
 * read the Umbral Vessel's remaining uses, from the inventory and from the screen.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// Issue 10: player health and shields, death and respawn, healing flask, offhand shield and parry.
// Damage comes from the arena's ranged enemy (10 a bullet); pickups stand in the west column.
public class PlayerStatsTests : Harness
{
    static PlayerStats Stats => Player.stats;

    static string Screen => Host.Screen.Describe();

    static void Until(Func<bool> done, int max = 600)
    {
        // The condition is asserted once more after the loop, so running out of frames fails the
        // test rather than passing silently.
        for (int i = 0; i < max && !done(); i++) Frames(1);
        Assert.True(done());
    }

    // Stands in the ranged enemy's sight until health drops below the given value, then steps out.
    static void HurtBelow(int health)
    {
        Place(ValleyScene.RangedSpot);
        Until(() => Stats.CurrentHealth < health, 3000);
        Place(ValleyScene.RangedCoverSpot);
    }

    // Walks into the west column's pickup at z and closes its pop-up, if it shows one.
    static void PickUp(float z)
    {
        Place(new Vector3(-12f, 1.05f, z));
        // Some pickups show no pop-up and leave gameplay running, so Return is tapped only when
        // the toast state is current.
        if (GameController.Instance.state.CurrentState is ToastGameState) Tap(KeyCode.Return);
    }

    static HealingFlask Flask => (HealingFlask)Player.inventory.GetAbilityFromInventory("Umbral Vessel").ability;

    static int FlaskPips => Screen.Split('\n').Count(l => l.Contains("[Flask Pip]"));

    [Fact]
    public void DamageTakesShieldsFirstAndOnlyTheRestFromHealth()
    {
        BootValley();
        HurtBelow(100);   // three bullets: 25 shields soak 25, the third's last 5 reach health
        Assert.Equal(0f, Stats.CurrentShields);
        Assert.Equal(95, Stats.CurrentHealth);
        string screen = Screen;
        foreach (string s in new[] { "Health Text: \"95\"", "Shield Text: \"0\"", "Damage bottom", "Damage right",
                                     "one-shot PlayerShieldHit", "one-shot PlayerPain" })
            Assert.Contains(s, screen);
        // The bottom damage indicator is gone 0.6 s later.
        Seconds(0.6f);
        Assert.DoesNotContain("Damage bottom", Screen);
    }

    [Fact]
    public void DeathStopsPlayAndAcceptRespawnsAtDefaultThenAtTheLastAltar()
    {
        BootValley();
        Seconds(1);
        // One shot and a reload leave 99 rounds in the light reserve, so the refill to 100 on
        // respawn can be seen.
        Tap(KeyCode.Mouse0);
        Seconds(0.5f);
        Tap(KeyCode.R);
        Seconds(2);
        Assert.Equal(99, Player.inventory.ammo[0].currentAmmo);

        HurtBelow(1);
        Assert.Equal("DeadGameState", State);
        Assert.False(Player.inventory.currentWeapon.gameObject.activeSelf);
        float z = Player.transform.position.z;
        Hold(KeyCode.W);
        Frames(10);
        Release(KeyCode.W);
        Assert.Equal(z, Player.transform.position.z);   // gameplay input is off

        Tap(KeyCode.Return);
        Frames(5);
        Assert.Equal("GameplayGameState", State);
        // Return on the death screen respawns the player at the spawn spot with full health, a
        // refilled reserve and the weapon shown again.
        Assert.InRange((Player.transform.position - ValleyScene.SpawnSpot).magnitude, 0f, 0.1f);
        Assert.Equal(100, Stats.CurrentHealth);
        Assert.Equal(100, Player.inventory.ammo[0].currentAmmo);
        Assert.True(Player.inventory.currentWeapon.gameObject.activeSelf);

        Place(ValleyScene.AltarSpot);
        // Pressing E at the altar makes it the respawn point, so the next death brings the player
        // back there instead of the spawn.
        Tap(KeyCode.E);
        HurtBelow(1);
        Tap(KeyCode.Return);
        Frames(5);
        Assert.Equal("GameplayGameState", State);
        Assert.InRange((Player.transform.position - ValleyScene.AltarSpot).magnitude, 0f, 0.1f);
        Assert.Equal(100, Stats.CurrentHealth);
        Hold(KeyCode.S);
        Frames(10);
        Release(KeyCode.S);
        Assert.True(Player.transform.position.z < ValleyScene.AltarSpot.z - 1f);   // gameplay input is back
    }

    [Fact]
    public void ShieldPickupOnlyBelowBaseShieldsAndHealthUpgradeRaisesMaxAndRefills()
    {
        BootValley();
        PickUp(46f);
        // At full shields the pickup refuses and stays. After three bullets empty the shields, it
        // gives 12 and is used up.
        Assert.Contains("shields are full.", Log);
        Assert.Equal(25f, Stats.CurrentShields);

        HurtBelow(100);
        PickUp(46f);
        Assert.Equal(12f, Stats.CurrentShields);
        Assert.DoesNotContain(Engine.Live<ShieldPickup>(), p => p.name == "Shield Pickup");

        PickUp(52f);
        // The health upgrade raises the maximum from 100 to 125, fills health to it and adds a pip
        // on screen.
        Assert.Equal(125, Stats.MaxHealth);
        Assert.Equal(125, Stats.CurrentHealth);
        Assert.Contains("Health Pip", Screen);
    }

    [Fact]
    public void FlaskHealsBelowBaseHealthUpToTheMax()
    {
        BootValley();
        PickUp(82f);
        // The flask starts with three uses, one pip each. Three bullets leave health at 95, and
        // one use heals it.
        Assert.Equal(3, FlaskPips);
        HurtBelow(100);
        Tap(KeyCode.F);
        Assert.Equal(100, Stats.CurrentHealth);   // 95 + 25, capped at MaxHealth
        Assert.Equal(2, Flask.uses);
        Assert.Equal(2, FlaskPips);
    }

    [Fact]
    public void FlaskAtFullHealthOrWithNoUsesLeftHealsNothing()
    {
        BootValley();
        PickUp(82f);
        Tap(KeyCode.F);
        Assert.Equal(3, Flask.uses);
        for (int i = 0; i < 3; i++)
        {
            // Each round takes health below 100 and spends one use, so three rounds empty the
            // flask. With none left, F heals nothing and no pips remain.
            HurtBelow(100);
            Tap(KeyCode.F);
        }
        Assert.Equal(0, Flask.uses);
        HurtBelow(100);
        int health = Stats.CurrentHealth;
        Tap(KeyCode.F);
        Assert.Equal(health, Stats.CurrentHealth);
        Assert.Equal(0, FlaskPips);
    }

    [Fact]
    public void OffhandShieldCostsEnergyRechargesAndParriesABulletBackAtItsShooter()
    {
        BootValley();
        PickUp(100f);
        OffhandShield shield = Engine.Live<OffhandShield>().Single();
        Place(ValleyScene.RangedSpot);
        Until(() => Log.Contains("Ranged Enemy ranged attacking"));
        BulletProjectile bullet = null;
        Until(() => (bullet = Engine.Live<BulletProjectile>().FirstOrDefault()) != null, 20);
        Parryable parry = bullet.GetComponent<Parryable>();
        // Waits up to 50 frames for the bullet to enter its perfect window, shown by the highlight
        // material on its renderer.
        Until(() => parry.inPerfectWindow, 50);
        Assert.Equal("ParryHighlight (Instance)", parry.r.material.name);
        // Raised while the bullet is highlighted: a perfect parry.
        Tap(KeyCode.Mouse1);
        Assert.True(shield.shieldActive && shield.shieldCollider.enabled);
        // Raising the shield costs 25 of 100 energy. The parry sends the bullet back along +z
        // faster than 19, and shields stay at 25.
        Assert.Equal(75f, Stats.CurrentEnergy);
        Assert.Contains("Energy Counter: \"75\"", Screen);
        Assert.Contains("Perfect Parry!", Log);
        Assert.True(bullet.GetComponent<Rigidbody>().velocity.z > 19f);   // back at the shooter
        Assert.Equal(25f, Stats.CurrentShields);

        // The energy check starts only once the shield is down, since energy recharges while it is
        // down: 75 plus about one second at 10 gives 85.
        Until(() => !shield.shieldActive, 60);
        Seconds(1);
        Assert.InRange(Stats.CurrentEnergy, 84f, 86f);   // 10 a second while down
        Assert.Contains("Energy Counter: \"8", Screen);

        // Raised before the shot, the shield meets it at its far edge and only reflects it.
        ClearLog();
        Until(() => Log.Contains("Ranged Enemy ranged attacking"));
        Tap(KeyCode.Mouse1);
        Until(() => (bullet = Engine.Live<BulletProjectile>().FirstOrDefault()) != null, 20);
        Until(() => bullet.GetComponent<Rigidbody>().velocity.z > 0, 50);
        Assert.DoesNotContain("Perfect Parry!", Log);
        Assert.Equal(25f, Stats.CurrentShields);
    }
}
