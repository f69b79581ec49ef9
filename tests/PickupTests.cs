/*
 * Checks pickups laid along a column at x = -12 by walking the player north into each from 3 m
 * away. It then reads the inventory, the message log lines, the pop-up and the inventory screen.
 * WalkInto, Exists, Line and ListLabels are the shared helpers. Pickups that show a pop-up leave
 * the game in ToastGameState with time stopped until Return or Escape closes it.
 */
using System.Collections.Generic;
using Host;
using Rewired;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Issue 11: pickups (west column at x = -12, see host/Scenes/Valley.cs), the pick-up pop-up, the
// inventory screen and the message log.
public class PickupTests : Harness
{
    static PlayerInventory Inv => Player.inventory;
    static UIManager UI => GameController.Instance.ui;
    static MessageLog MsgLog => GameController.Instance.log;

    /// <summary>Stands 3 m south of the pickup at column z and walks north into it.</summary>
    static void WalkInto(float z, int frames = 12)
    {
        Place(new Vector3(-12f, 1.05f, z - 3f));
        Hold(KeyCode.W);
        // Twelve frames of W carry the player across the 3 m into the pickup; two more frames
        // follow with no key held.
        Frames(frames);
        Release(KeyCode.W);
        Frames(2);
    }

    static bool Exists(string name)
    {
        // Engine.Live lists the live pickups, so a name still present means that pickup was not
        // taken.
        foreach (BasePickup p in Engine.Live<BasePickup>()) if (p.gameObject.name == name) return true;
        return false;
    }

    static string Line(int i) => MsgLog.textElements[i].text;

    static string[] ListLabels()
    {
        Transform content = UI.itemScrollList.contentPanel;
        string[] labels = new string[content.childCount];
        // Each child of the list's content panel is one entry row, and labels are read in child
        // order, the order the screen shows them.
        for (int i = 0; i < labels.Length; i++) labels[i] = content.GetChild(i).GetComponent<ItemEntryUI>().label.text;
        return labels;
    }

    [Fact]
    public void AmmoPickupAddsUpToTheMaximumLogsAndDisappears()
    {
        BootValley();
        Inv.ammo[0].currentAmmo = 240;
        WalkInto(10f);
        // 240 plus a 20-round pickup would be 260, but the light reserve stops at 250.
        Assert.Equal(250, Inv.ammo[0].currentAmmo);
        Assert.Equal("Picked up 20 Light Ammo.", Line(0));
        Assert.False(Exists("Light Ammo Pickup"));
    }

    [Fact]
    public void AmmoPickupWithFullReserveStaysInPlace()
    {
        BootValley();
        Inv.ammo[1].currentAmmo = Inv.ammo[1].maxAmmo;
        WalkInto(16f);
        Assert.Contains("Heavy is full.", Log);
        Assert.Equal(Inv.ammo[1].maxAmmo, Inv.ammo[1].currentAmmo);
        // A full reserve leaves the pickup in place and writes only a console line; the message
        // log's first slot stays empty.
        Assert.Equal("", Line(0));
        Assert.True(Exists("Heavy Ammo Pickup"));
    }

    [Fact]
    public void ScrapAndLumeniteAddWithNoUpperLimit()
    {
        BootValley();
        Inv.currentScrap = 1000000;
        WalkInto(34f);
        WalkInto(40f);
        Assert.Equal(1000010, Inv.currentScrap);
        Assert.Equal(2, Inv.currentLumenite);
        // Scrap rises past a million with no cap. The double space in these lines is part of the
        // expected text.
        Assert.Equal("Picked up 10  Scrap.", Line(0));
        Assert.Equal("Picked up 2  Lumenite.", Line(1));
    }

    [Fact]
    public void WeaponPickupShowsPopUpWithTimeStoppedThenReturnResumesAndItEquips()
    {
        BootValley();
        WalkInto(58f);
        Assert.Equal("ToastGameState", State);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(UI.toastPanel.enabled && UI.toastText.enabled && UI.toastIcon.enabled);
        Assert.StartsWith("Rifle:", UI.toastText.text);
        Assert.Equal("RifleIcon", UI.toastIcon.sprite.name);
        Hold(KeyCode.W);
        Frames(1);
        // While the pop-up is up, held W reads as zero on the Move Vertical axis, so gameplay
        // input is off.
        Assert.Equal(0f, ReInput.players.GetPlayer(0).GetAxis("Move Vertical"));
        Release(KeyCode.W);

        Tap(KeyCode.Return);
        Assert.Equal("GameplayGameState", State);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(UI.toastPanel.enabled);
        // Alpha3 selects the third weapon slot, which now holds the rifle just picked up.
        Tap(KeyCode.Alpha3);
        Assert.Equal(BaseWeapon.WeaponType.Rifle, Inv.currentWeapon.type);
    }

    [Fact]
    public void AbilityKeyQuestAndOffhandPickupsGoIntoTheInventory()
    {
        BootValley();
        foreach (float z in new[] { 76f, 88f, 94f, 100f })
        {
            WalkInto(z);
            Assert.Equal("ToastGameState", State);
            Tap(KeyCode.Escape);
            Assert.Equal("GameplayGameState", State);
        }
        Assert.True(Inv.HasAbility("Double Jump"));
        Assert.True(Inv.HasKey("Rusty Key"));
        Assert.True(Inv.HasQuestItem("Blackened Bone Offering"));
        Assert.Equal("Offhand Shield", Assert.Single(Inv.offhands).name);
        Assert.True(Inv.offhands[0].gameObject.activeInHierarchy);
    }

    [Fact]
    public void InventoryScreenShowsOwnedItemsInOrderAndTabClosesIt()
    {
        BootValley();
        foreach (float z in new[] { 52f, 88f, 94f, 100f })   // health upgrade, key, quest item, offhand
        {
            WalkInto(z);
            Tap(KeyCode.Return);
        }
        Inv.currentScrap = 7;
        Tap(KeyCode.Tab);
        Assert.Equal("InventoryGameState", State);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // Two weapon slots are filled and the third is empty. Double Jump was not picked up here,
        // so the first ability slot is empty too.
        Assert.True(UI.weaponSlots[0].icon.enabled && UI.weaponSlots[1].icon.enabled);
        Assert.False(UI.weaponSlots[2].icon.enabled || UI.abilitySlots[0].icon.enabled);
        // The list shows offhand, quest item, then key, the reverse of pickup order; the health
        // upgrade appears only in the health counter.
        Assert.Equal(new[] { "Offhand Shield", "Blackened Bone Offering", "Key" }, ListLabels());
        Assert.Equal("1", UI.healthCounter.text);
        Assert.Equal("0", UI.shieldCounter.text);
        Assert.Equal("7", UI.scrapCounter.text);
        Assert.Equal("0", UI.lumeniteCounter.text);

        UI.itemScrollList.contentPanel.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Assert.Equal(Inv.offhands[0].description, UI.descriptionText.text);

        Tap(KeyCode.Tab);
        Assert.Equal("GameplayGameState", State);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(UI.inventoryUI.activeSelf);
        Assert.Empty(ListLabels());
    }

    [Fact]
    public void MessageLogShowsInOrderAndDropsOneEachCooldownRestartedByNewMessages()
    {
        BootValley();
        WalkInto(10f);
        WalkInto(16f);
        Assert.Equal(new[] { "Picked up 20 Light Ammo.", "Picked up 20 Heavy Ammo." }, new[] { Line(0), Line(1) });
        Seconds(2f);
        WalkInto(22f);          // a new message ~2.3 s after the last restarts the countdown
        Seconds(1.5f);          // past 3 s since "Heavy": nothing dropped
        Assert.Equal("Picked up 20 Light Ammo.", Line(0));
        Seconds(1.6f);          // past 3 s since "Shells": the oldest drops
        // The oldest line drops and the rest move up one slot, leaving the third empty; three more
        // seconds drop one further line.
        Assert.Equal(new[] { "Picked up 20 Heavy Ammo.", "Picked up 10 Shells Ammo.", "" }, new[] { Line(0), Line(1), Line(2) });
        Seconds(3f);
        Assert.Equal("Picked up 10 Shells Ammo.", Line(0));
    }
}
