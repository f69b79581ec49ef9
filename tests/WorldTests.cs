/*
 * Boots the Valley or Outskirts scenes and checks the world's interactive parts: facing prompts,
 * dialogue, doors, switches, force fields, the power orb, the offering bowl, the altar, area
 * triggers, level transitions and the demo ending. Most steps go through Use, which places the
 * player facing +z and presses E, or through Walk, which holds a movement key for a number of
 * frames. Results are read from UI components, object positions, audio sources, loaded scenes and
 * the game log's message queue. Several steps wait a set number of seconds so that doors can
 * finish sliding and timed states can run out before the next check.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using V = Host.ValleyScene;

// Issue 12: the world (east column of interact stations at x = 12, avenue triggers, level change
// and demo end; layout in host/Scenes/Valley.cs and Outskirts.cs).
public class WorldTests : Harness
{
    /// <summary>
    /// Read through GameController.Instance on every use, so it follows whichever controller is
    /// current after a reboot.
    /// </summary>
    static UIManager UI => GameController.Instance.ui;

    /// <summary>
    /// Returns the first live component whose object has the name, or null when there is none, so
    /// callers can test for absence.
    /// </summary>
    static T Find<T>(string name) where T : Component
    {
        foreach (T c in Engine.Live<T>()) if (c.gameObject.name == name) return c;
        return null;
    }

    /// <summary>
    /// Checks the log's message queue for an entry equal to the text, unlike Log, which the weapon
    /// tests search for substrings.
    /// </summary>
    static bool Logged(string text) => GameController.Instance.log.messageQueue.Contains(text);

    /// <summary>Stands at a spot facing +z (the station ahead) and presses E.</summary>
    static void Use(Vector3 spot) { Place(spot); Tap(KeyCode.E); }

    /// <summary>
    /// The two frames after release let movement stop before positions are read.
    /// </summary>
    static void Walk(KeyCode key, int frames) { Hold(key); Frames(frames); Release(key); Frames(2); }

    /// <summary>Walks into a west-column pickup and closes its pop-up.</summary>
    static void PickUp(float z) { Place(new Vector3(-12f, 1.05f, z)); Frames(2); Tap(KeyCode.Return); }

    [Fact]
    public void FacingShowsPromptOrSignTextAndFacingNothingHidesBoth()
    {
        BootValley();
        Place(V.SignSpot);
        Assert.True(UI.signText.enabled);
        Assert.Equal("North: the Outskirts. West: the old lift. East: keep out.", UI.signText.text);
        Place(V.ToggleSwitchSpot);
        Assert.True(UI.interactText.enabled);
        Assert.Equal("Switch", UI.interactText.text);
        // Turned 180 degrees, the player faces nothing, which hides both the prompt and the sign
        // text.
        Place(V.ToggleSwitchSpot, 180f);
        Assert.False(UI.interactText.enabled);
        Assert.False(UI.signText.enabled);
        // The sign is shown first, so the next check proves that facing a plain wall hides it
        // again.
        Place(V.SignSpot);
        Place(new Vector3(8.5f, 1.05f, 28f));   // the wall beside the locked door, in reach
        Assert.False(UI.signText.enabled);
    }

    [Fact]
    public void NpcDialogueRunsItsSentencesWithGameplayInputOffThenCoolsDown()
    {
        BootValley();
        Use(V.NpcSpot);
        Assert.True(UI.dialoguePanel.enabled);
        Assert.Equal("Old Miner", UI.nameText.text);
        Assert.StartsWith("Welcome to the valley", UI.dialogueText.text);
        Walk(KeyCode.S, 10);
        // A precision of 1 means the player moved less than 0.05 along z while the S key was held.
        Assert.Equal(V.NpcSpot.z, Player.transform.position.z, 1);   // gameplay input is off
        Tap(KeyCode.Return);
        // The inline command is logged when it is reached, and its text is still shown in the
        // dialogue box.
        Assert.Contains("Reached inline command: $wave", Log);
        Assert.StartsWith("$wave", UI.dialogueText.text);
        Tap(KeyCode.Return);
        Tap(KeyCode.Return);
        Assert.False(UI.dialoguePanel.enabled);
        // Pressing E right after the dialogue closes does not reopen it.
        Tap(KeyCode.E);
        Assert.False(UI.dialoguePanel.enabled);                        // cooldown
        Walk(KeyCode.S, 10);
        Assert.True(Player.transform.position.z < V.NpcSpot.z - 1f);   // gameplay input is back
    }

    [Fact]
    public void LockedDoorWithoutItsKeyStaysShut()
    {
        BootValley();
        Use(V.LockedDoorSpot);
        Seconds(1.2f);
        Assert.True(Logged("Locked. You need the Rusty Key."));
        // The door keeps its closed x of 12 even after the slide time has passed.
        Assert.Equal(12f, Find<SlidingDoor>("Locked Door").transform.position.x, 2);
    }

    [Fact]
    public void KeyUnlocksTheDoorWhichSlidesOpenAndClosesAgain()
    {
        BootValley();
        // The pickup at z 88 holds the Rusty Key.
        PickUp(88f);
        Use(V.LockedDoorSpot);
        Assert.True(Logged("You unlock the door with the Rusty Key."));
        Seconds(1.2f);
        Transform door = Find<SlidingDoor>("Locked Door").transform;
        // Unlocked, the door slides 3 units east, from 12 to 15; using it again from x 15 closes
        // it.
        Assert.Equal(15f, door.position.x, 2);
        Use(new Vector3(15f, 1.05f, V.LockedDoorSpot.z));
        Seconds(1.2f);
        Assert.Equal(12f, door.position.x, 2);
    }

    [Fact]
    public void SwitchesFireTheirTargetsOnceEveryTimeOrByStageAndNeedPowerAndFaction()
    {
        BootValley();
        Transform oneDoor = Find<SlidingDoor>("One-Time Door").transform;
        Use(V.OneTimeSwitchSpot);
        Seconds(1.2f);
        Assert.Equal(21f, oneDoor.position.x, 2);
        // The one-time door opens from 18 to 21, then returns by itself.
        Seconds(4.2f);                                   // the door's returnToInitialState
        Assert.Equal(18f, oneDoor.position.x, 2);
        Use(V.OneTimeSwitchSpot);
        Seconds(1.2f);
        Assert.Equal(18f, oneDoor.position.x, 2);        // fired once only
        Assert.True(Logged("Somewhere, a door grinds open."));

        AudioSource humA = Find<ForceField>("Force Field A").GetComponent<AudioSource>();
        Use(V.ToggleSwitchSpot);
        Assert.False(humA.isPlaying);
        Use(V.ToggleSwitchSpot);
        Assert.True(humA.isPlaying);
        // An interaction from an enemy, which is outside the switch's allowed faction, leaves
        // field A on.
        Find<ToggleSwitchInteractable>("Toggle Switch").OnInteract(Find<Enemy>("Melee Enemy").gameObject);
        Assert.True(humA.isPlaying);                     // not the allowed faction

        Transform multiDoor = Find<SlidingDoor>("Multi-Stage Door").transform;
        AudioSource humB = Find<ForceField>("Force Field B").GetComponent<AudioSource>();
        // Each use advances the multi-stage switch: stage 0 opens the door, stage 1 turns field B
        // off, stage 2 closes the door and brings field B back.
        Use(V.MultiSwitchSpot); Seconds(1.2f);
        Assert.Equal(21f, multiDoor.position.x, 2);
        Use(V.MultiSwitchSpot);
        Assert.False(humB.isPlaying);
        Use(V.MultiSwitchSpot); Seconds(1.2f);
        Assert.True(humB.isPlaying);
        Assert.Equal(18f, multiDoor.position.x, 2);
        Use(V.MultiSwitchSpot); Seconds(1.2f);           // wrapped to stage 0
        Assert.Equal(21f, multiDoor.position.x, 2);

        // Taking the orb from its slot cuts power, so the toggle switch refuses and field A keeps
        // humming.
        Use(V.PowerSlotSpot);                            // takes the orb: the toggle switch loses power
        Use(V.ToggleSwitchSpot);
        Assert.True(Logged("The switch is dead. It has no power."));
        Assert.True(humA.isPlaying);
    }

    [Fact]
    public void ForceFieldBlocksWhileOnAndSwitchesOffThenReturns()
    {
        BootValley();
        Place(V.ForceFieldSpot);
        Walk(KeyCode.W, 30);
        // Field A stops the walk before z 54; once it is off, the same walk passes z 55.
        Assert.True(Player.transform.position.z < 54f);
        Tap(KeyCode.E);
        ForceField field = Find<ForceField>("Force Field A");
        Assert.False(field.GetComponent<Collider>().enabled);
        Assert.False(field.GetComponent<Renderer>().enabled);
        Assert.False(field.GetComponent<AudioSource>().isPlaying);
        Walk(KeyCode.W, 30);
        Assert.True(Player.transform.position.z > 55f);

        Use(V.ForceFieldBSpot);
        ForceField fieldB = Find<ForceField>("Force Field B");
        Assert.False(fieldB.GetComponent<Collider>().enabled);
        Seconds(5.2f);                                   // returnToInitialState
        Assert.True(fieldB.GetComponent<Collider>().enabled);
        Assert.True(fieldB.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PowerOrbComesOutGoesBackAndReturnsByItselfWhenItsTimerEnds()
    {
        BootValley();
        PoweredObject doorPower = Find<PoweredObject>("Powered Door");
        // Taking the orb puts it in the inventory, unpowers the door, shows the timer bar and
        // swaps the wire's material.
        Use(V.PowerSlotSpot);
        Assert.True(Player.inventory.HasQuestItem("Power Orb"));
        Assert.False(doorPower.powered);
        Assert.True(UI.powerOrbTimerUI.powerOrbFillBar.enabled);
        Assert.Equal("Wire Unpowered", Find<MeshRenderer>("Power Wire").sharedMaterial.name);
        Use(V.PoweredDoorSpot);
        Assert.True(Logged("The door is dead. It has no power."));
        Use(V.PowerSlotSpot);
        Assert.True(doorPower.powered);
        Assert.False(UI.powerOrbTimerUI.powerOrbFillBar.enabled);
        Assert.Equal("Wire Powered", Find<MeshRenderer>("Power Wire").sharedMaterial.name);
        // Waits two frames before checking that the orb has left the inventory after being put
        // back.
        Frames(2);
        Assert.False(Player.inventory.HasQuestItem("Power Orb"));

        // After 31 seconds with the orb out, its timer has run out and it has gone back by itself:
        // the door is powered again and the inventory no longer holds it.
        Use(V.PowerSlotSpot);
        Seconds(2f);
        Assert.True(UI.powerOrbTimerUI.powerOrbFillBar.fillAmount < 1f);
        Seconds(29f);
        Assert.True(doorPower.powered);
        Assert.False(Player.inventory.HasQuestItem("Power Orb"));

        Use(V.PowerSlotSpot);
        // With the orb taken and then removed by hand, the slot has nothing to return, so using it
        // reports an empty slot.
        Player.inventory.RemoveQuestItemFromInventory("Power Orb");
        Frames(2);
        Use(V.PowerSlotSpot);
        Assert.True(Logged("The slot is empty. It needs a Power Orb."));
    }

    [Fact]
    public void OfferingBowlTradesTheOfferingForAHealthUpgrade()
    {
        BootValley();
        Use(V.OfferingBowlSpot);
        Assert.True(Logged("The bowl is empty and cold. It waits for an offering."));
        // The pickup at z 94 holds the Blackened Bone Offering.
        PickUp(94f);
        Use(V.OfferingBowlSpot);
        Assert.True(Logged("The bowl accepts your offering. Something rises from the ashes."));
        Assert.False(Player.inventory.HasQuestItem("Blackened Bone Offering"));
        HealthUpgradePickup up = Find<HealthUpgradePickup>("Health Upgrade Pickup(Clone)");
        Assert.Equal(V.OfferingSpawn, up.transform.position);
    }

    [Fact]
    public void AltarRecordsItselfResetsEnemiesHealsAndRefillsTheFlask()
    {
        BootValley();
        Tap(KeyCode.L);                                  // debug cheat: Umbral Vessel among others
        // Damage and one flask use, made before the altar, give it health and flask uses to
        // restore.
        Player.stats.TakeDamage(new Damage(null, 60));
        Tap(KeyCode.F);
        HealingFlask flask = Player.inventory.GetAbilityFromInventory("Umbral Vessel").ability as HealingFlask;
        int usesLeft = flask.uses;
        Enemy enemy = Find<Enemy>("Ranged Enemy");
        Place(V.RangedSpot);
        Seconds(0.3f);                                   // the pistol's fireRate since it was equipped
        // Three pistol shots at 10 damage kill the 30-health ranged enemy.
        for (int i = 0; i < 3; i++) { Tap(KeyCode.Mouse0); Seconds(0.4f); }
        Assert.True(enemy.dead);
        // Raising the body 5 units makes the altar's return to the enemy's start position visible.
        enemy.transform.position += Vector3.up * 5f;
        Use(V.AltarSpot);
        Assert.True(Logged("You kneel at the altar. Your wounds close and the valley stirs."));
        Assert.Equal("valley_altar", Player.lastAltarID);
        Assert.Equal("Valley", Player.lastAltarScene);
        Assert.False(enemy.dead);
        Assert.Equal(30, enemy.health);
        Assert.Equal(V.RangedEnemyPosition, enemy.transform.position);
        Assert.True(enemy.collider.enabled && !enemy.rigidbody.isKinematic && enemy.agent.enabled);
        Assert.True(enemy.anim.GetCurrentAnimatorStateInfo(0).IsName("idle"));
        Assert.Equal(Player.stats.MaxHealth, Player.stats.CurrentHealth);
        Assert.True(flask.uses > usesLeft);
        // The screen shows one flask pip for each remaining use, so the refill is checked against
        // the HUD too.
        Assert.Equal(flask.uses, Host.Screen.Describe().Split('\n').Count(l => l.Contains("[Flask Pip]")));
        Assert.True(Find<Altar>("Altar").anim.GetBool("activated"));
        ClearLog();
        Place(V.RangedSpot);
        Seconds(3);
        Assert.Contains("Ranged Enemy ranged attacking Player", Log);   // its tree runs again
    }

    [Fact]
    public void AvenueTriggersShowTheNameLogOnceAndSwitchTheMusic()
    {
        BootValley();
        AudioSource music = GameController.Instance.music.audioSource;
        // The area trigger ahead of z 17 shows the location name, which hides again after about
        // three seconds.
        Place(new Vector3(0f, 1.05f, 17f));
        Walk(KeyCode.W, 20);
        Assert.True(UI.locationText.enabled);
        Assert.Equal("The Valley", UI.locationText.text);
        Seconds(3.1f);
        Assert.False(UI.locationText.enabled);
        Place(new Vector3(0f, 1.05f, 32f));
        // Crossing the trigger ahead of z 32 three times logs its message only once.
        Walk(KeyCode.W, 20);
        Walk(KeyCode.S, 20);
        Walk(KeyCode.W, 20);
        Assert.Single(GameController.Instance.log.messageQueue, "The wind carries the smell of smoke from the north.");
        Place(new Vector3(0f, 1.05f, 47f));
        Walk(KeyCode.W, 20);
        Assert.Equal("Valley Ambience", music.clip.name);
        Assert.True(music.isPlaying);
        // Past z 117 a further trigger stops the music.
        Place(new Vector3(0f, 1.05f, 117f));
        Walk(KeyCode.W, 20);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void TransitionZonesCarryThePlayerToTheOtherLevelAndBack()
    {
        BootValley();
        Place(V.TransitionSpot);
        Walk(KeyCode.W, 20);
        // Extra frames let the scene unload and load before the scenes and the player's position
        // are checked.
        Frames(20);
        Assert.False(SceneManager.GetSceneByName("Valley").isLoaded);
        Assert.True(SceneManager.GetSceneByName("Outskirts").isLoaded);
        Assert.Equal("GameplayGameState", State);
        Assert.InRange(Player.transform.position.z, OutskirtsScene.ZoneCenter.z - 3f, OutskirtsScene.ZoneCenter.z + 3f);
        Walk(KeyCode.W, 30);
        // Walking back into the Outskirts zone returns the player to the Valley, between z 125 and
        // 142.
        Walk(KeyCode.S, 40);
        Frames(20);
        Assert.True(SceneManager.GetSceneByName("Valley").isLoaded);
        Assert.False(SceneManager.GetSceneByName("Outskirts").isLoaded);
        Assert.InRange(Player.transform.position.z, 125f, 142f);

        // Opened beside another level, as in the editor: leaving unloads both old levels.
        Boot("Valley", "DemoEnd");
        Frames(10);
        Place(V.TransitionSpot);
        Walk(KeyCode.W, 20);
        Frames(20);
        // Only the bootstrap scene and the new level remain, so both Valley and DemoEnd were
        // unloaded.
        Assert.Equal(new[] { "Bootstrap", "Outskirts" }, Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name));
        Assert.Equal("GameplayGameState", State);
    }

    [Fact]
    public void DemoEndFadesToBlackThenLoadsDemoEndWhoseQuitEndsTheGame()
    {
        Boot("Outskirts");
        Frames(10);
        Place(new Vector3(0f, 1.05f, 16f));
        Walk(KeyCode.W, 20);
        Assert.True(Find<DemoEndTrigger>("Demo End Trigger").audioSource.isPlaying);
        Seconds(3f);
        // Three seconds in, the fade is part-way to black, with alpha between 0.3 and 0.7.
        Assert.InRange(UI.fadeToBlack.color.a, 0.3f, 0.7f);
        Seconds(3.2f);
        // When the fade ends, DemoEnd replaces every other scene, bootstrap included.
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal("DemoEnd", SceneManager.GetSceneAt(0).name);
        Assert.True(Program.Click("QuitButton"));
        Assert.True(Engine.QuitRequested);
    }
}
