/*
 * Checks the valley scene's extras by driving keys, mouse, frames and state changes through the
 * Harness, then reading the log, the live objects and component state. The covered areas are the
 * debug cheats, game events and their listeners, the pause game state, the dash and mantle
 * movement states, and effect components that run each frame. Each test boots the valley first.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

// Issue 13: debug cheats, game events, pause, dash and mantle, effect components.
public class ExtrasTests : Harness
{
    [Fact]
    public void CheatsToggleBloodRespawnAtTheAltarAndGiveWeaponsAndAbilities()
    {
        BootValley();
        Place(ValleyScene.RangedSpot);
        Seconds(0.5f);
        Tap(KeyCode.Mouse0);
        // Effects counts only active objects, so this is the one blood effect from the first hit.
        Assert.Equal(1, Effects("BloodImpact(Clone)"));
        Tap(KeyCode.O);
        Seconds(0.5f);
        Tap(KeyCode.Mouse0);
        // Split on the phrase gives one more piece than it occurs, so both shots hit the enemy.
        Assert.Equal(2, Log.Split("Fired and hit Ranged Enemy").Length - 1);
        // After O, the second hit adds no blood effect, only sparks, so O turned the blood off.
        Assert.Equal(1, Effects("BloodImpact(Clone)"));
        Assert.True(Effects("SparkImpact(Clone)") >= 1);

        Tap(KeyCode.L);
        Tap(KeyCode.L);   // a second time adds nothing already owned
        Assert.True(Player.inventory.HasAbility("Double Jump") && Player.inventory.HasAbility("Umbral Vessel"));
        Assert.Equal(5, Player.inventory.weapons.Count);
        Assert.Equal(2, Player.inventory.abilities.Count);
        // Alpha5 then equips the PeggleGun, one of the weapons that L granted.
        Tap(KeyCode.Alpha5);
        Assert.Equal(BaseWeapon.WeaponType.PeggleGun, Player.inventory.currentWeapon.type);

        // E at the altar, then P from the spawn point, must bring the player back within 0.5 m of
        // that point.
        Place(ValleyScene.AltarSpot);
        Tap(KeyCode.E);
        Place(ValleyScene.SpawnSpot);
        Tap(KeyCode.P);
        Assert.True(Vector3.Distance(new Vector3(12f, 1.05f, 99.5f), Player.transform.position) < 0.5f);
    }

    [Fact]
    public void RaisingAGameEventRunsTheResponsesOfEnabledListenersOnly()
    {
        BootValley();
        GameEvent ev = ScriptableObject.CreateInstance<GameEvent>();
        int heard = 0, muted = 0;
        Listener(ev, () => heard++);
        // This listener is registered and then has its component disabled, so raising the event
        // must skip its response.
        Listener(ev, () => muted++).enabled = false;
        Raiser(ev).RaiseEvent();
        Assert.Equal(1, heard);
        Assert.Equal(0, muted);
    }

    [Fact]
    public void RaisingAnUnsetEventOnlyLogs()
    {
        BootValley();
        // The log names the object the Raiser helper created.
        Raiser(null).RaiseEvent();
        Assert.Contains("Event was not set for Event Raiser on GameObject named:Raiser", Log);
    }

    [Fact]
    public void PauseStopsTimeAndShowsThePauseMenuUntilGameplayResumes()
    {
        BootValley();
        GameObject pauseUI = GameController.Instance.GetComponent<PausedGameState>().pauseUI;
        Vector3 start = Player.transform.position;
        GameController.Instance.state.ChangeState<PausedGameState>();
        // W is held through 20 paused frames, so an unchanged position shows movement stopped with
        // the time scale at 0.
        Hold(KeyCode.W);
        Frames(20);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pauseUI.activeInHierarchy);
        Assert.Equal(start, Player.transform.position);

        // Returning to gameplay restores time scale 1, hides the menu and lets the still-held W
        // move the player.
        GameController.Instance.state.ChangeState<GameplayGameState>();
        Frames(20);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(pauseUI.activeInHierarchy);
        Assert.NotEqual(start, Player.transform.position);
    }

    [Fact]
    public void DashPushesForItsTimeAndMantleCarriesThePlayerToTheTarget()
    {
        BootValley();
        PlayerMovement m = Player.movement;
        Vector3 start = Player.transform.position;
        // The dash must end on its own within 0.3 s, back in Idle, after a push of 2.5 to 3.1 m.
        m.ChangeState<DashForwardMovementState>();
        Seconds(0.3f);
        Assert.IsType<IdleMovementState>(m.CurrentState);
        Assert.InRange(Vector3.Distance(start, Player.transform.position), 2.5f, 3.1f);

        // Onto the top of the signpost (2.5 m tall), passing through it with the controller off.
        Place(ValleyScene.SignSpot);
        Vector3 top = new Vector3(12f, 3.55f, 20f);
        m.mantleTarget = top;
        m.ChangeState<MantleMovementState>();
        // Part way through the mantle the CharacterController is off. Once it ends, Idle resumes,
        // the controller is back on, and the player is within 0.3 m of the target.
        Frames(5);
        Assert.False(Player.GetComponent<CharacterController>().enabled);
        Seconds(0.5f);
        Assert.IsType<IdleMovementState>(m.CurrentState);
        Assert.True(Player.GetComponent<CharacterController>().enabled);
        Assert.True(Vector3.Distance(top, Player.transform.position) < 0.3f);
    }

    [Fact]
    public void EffectComponentsRunEachFrame()
    {
        BootValley();
        Camera cam = Camera.main;
        Pixelate pixelate = cam.GetComponent<Pixelate>();
        pixelate.columns = 320;
        Frames(1);
        // One frame later the material holds the columns just set and a rows value of 360.
        Assert.Equal(320f, pixelate.effectMaterial.GetFloat("_Columns"));
        Assert.Equal(360f, pixelate.effectMaterial.GetFloat("_Rows"));

        ReplacementShader replacement = cam.GetComponent<ReplacementShader>();
        // Enabling the component puts its shader on the camera; disabling it clears the camera's
        // replacement shader.
        replacement.enabled = true;
        Assert.Same(replacement.replacementShader, cam.replacementShader);
        replacement.enabled = false;
        Assert.Null(cam.replacementShader);

        Material field = Named("Force Field A").GetComponent<Renderer>().material;
        // The starting offset is kept so the scroll can be checked after the later waits.
        float u = field.GetTextureOffset("_MainTex").x;

        ObjectMaterialToggle door = Named("Locked Door").GetComponent<ObjectMaterialToggle>();
        // Reading material gives an instance copy, hence the suffix; the toggles then swap the
        // shared material between the two named materials.
        Assert.Equal("Door Locked (Instance)", door.myRenderer.material.name);
        door.ToggleMaterial();
        Assert.Equal("Door", door.myRenderer.sharedMaterial.name);
        door.ToggleMaterial();
        Assert.Equal("Door Locked", door.myRenderer.sharedMaterial.name);

        Transform lookout = Named("Lookout").transform;
        // A 20-unit horizontal mouse move over one frame must turn the Lookout away from yaw 0.
        Input.AddMouseDelta(20f, 0f);
        Frames(1);
        Assert.NotEqual(0f, lookout.eulerAngles.y);

        GameObject peggle = Object.Instantiate(Prefabs.Get("PeggleProjectile"), new Vector3(0f, 5f, 0f), Quaternion.Euler(-90f, 0f, 0f));
        // The trail's material is captured now; its fade is checked after the waits below.
        Material trail = peggle.GetComponentInChildren<TrailRenderer>().material;

        Seconds(0.5f);
        Tap(KeyCode.Mouse0);
        // One shot leaves exactly one Shell casing in the scene.
        Shell casing = Object.FindObjectsOfType<Shell>().Single();
        Quaternion spin = casing.transform.rotation;
        // The casing spins while it flies, and after a second it is deactivated and parented back
        // under CasingPool.
        Frames(5);
        Assert.NotEqual(spin, casing.transform.rotation);
        Seconds(1f);
        Assert.False(casing.gameObject.activeSelf);
        Assert.Equal("CasingPool", casing.transform.parent.name);
        // By now the force field's texture offset has scrolled more than one unit, and the first
        // orb's trail has faded below half alpha.
        Assert.True(field.GetTextureOffset("_MainTex").x > u + 1f);
        Assert.True(trail.color.a < 0.5f);
        // The next orb's trail starts at full colour: each orb fades its own copy.
        peggle = Object.Instantiate(Prefabs.Get("PeggleProjectile"), new Vector3(0f, 5f, 0f), Quaternion.Euler(-90f, 0f, 0f));
        Frames(1);
        Assert.True(peggle.GetComponentInChildren<TrailRenderer>().material.color.a > 0.9f);
    }

    /// <summary>
    /// Returns the first live object with that name; First throws if there is none.
    /// </summary>
    static GameObject Named(string name) => Engine.Live<Transform>().First(t => t.gameObject.name == name).gameObject;

    /// <summary>
    /// Only active particle objects count, so deactivated effects are not included.
    /// </summary>
    static int Effects(string name) =>
        Engine.Live<ParticleSystem>().Count(p => p.gameObject.name == name && p.gameObject.activeInHierarchy);

    /// <summary>
    /// The object stays inactive while the listener gets its event and response, and is only then
    /// activated, so whatever the listener does on activation already sees the entry.
    /// </summary>
    static EventListener Listener(GameEvent ev, UnityAction response)
    {
        GameObject go = new GameObject("Listener");
        go.SetActive(false);
        EventListener listener = go.AddComponent<EventListener>();
        EventAndResponse entry = new EventAndResponse { gameEvent = ev, response = new UnityEvent() };
        entry.response.AddListener(response);
        listener.eventAndResponses.Add(entry);
        go.SetActive(true);
        return listener;
    }

    static EventRaiser Raiser(GameEvent ev)
    {
        // The object is named Raiser, which is the name the unset-event log line must contain.
        EventRaiser raiser = new GameObject("Raiser").AddComponent<EventRaiser>();
        raiser.eventToRaise = ev;
        return raiser;
    }
}
