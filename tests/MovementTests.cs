/*
 * Exercises the player's movement states in Valley by holding keys, feeding mouse deltas and
 * stepping fixed frames. It then reads the state name, velocity, controller height, camera pose
 * and health. Move, Body and Flat are shorthands for the movement component, the
 * CharacterController and the horizontal speed. Ladder, fall and elevator spots come from
 * ValleyScene. LossesOver counts damage frame by frame, so a fall can be shown to hurt once rather
 * than on every frame.
 */
using Host;
using UnityEngine;
using Xunit;

// Issue 7: moving the player. Each fixed step moves the controller more than once (the base step and
// each state call Move), so these mostly read velocity, state and heights rather than distances.
public class MovementTests : Harness
{
    static PlayerMovement Move => Player.movement;
    static CharacterController Body => Player.GetComponent<CharacterController>();
    static float Flat => new Vector2(Move.velocity.x, Move.velocity.z).magnitude;

    [Fact]
    public void WalkSprintThenFrictionStopsAndWallsBlock()
    {
        BootValley();
        Hold(KeyCode.W);
        Frames(25);
        Assert.Equal("WalkingMovementState", Move.CurrentState.GetType().Name);
        Assert.Equal(Move.walkSpeed, Flat, 2);
        float z = Player.transform.position.z;
        Frames(10);   // the base step and the walking state each Move; gravity moves only vertically
        // Ten 0.02 s frames are 0.2 s, so with two Move calls a step the player covers twice
        // walkSpeed times 0.2.
        Assert.Equal(2f * Move.walkSpeed * 0.2f, Player.transform.position.z - z, 2);
        Hold(KeyCode.LeftShift);
        Frames(25);
        Assert.Equal("SprintingMovementState", Move.CurrentState.GetType().Name);
        Assert.Equal(Move.runSpeed, Flat, 2);
        Release(KeyCode.W, KeyCode.LeftShift);
        Frames(3);
        Assert.Equal("IdleMovementState", Move.CurrentState.GetType().Name);
        // Three frames after release the state is already idle, but friction has not yet taken off
        // the sprint. Speed therefore sits between 1 and a little under runSpeed. Fifty more
        // frames bring it under 0.2.
        Assert.InRange(Flat, 1f, Move.runSpeed - 0.5f);
        Frames(50);
        Assert.True(Flat < 0.2f);

        Place(new Vector3(0f, 1.05f, -25f));
        Hold(KeyCode.S);
        Frames(50);
        Assert.Equal(-29.5f, Player.transform.position.z, 2); // flush with the south wall's face at z = -30
    }

    [Fact]
    public void CrouchLowersControllerAndCameraThenStandsBackUp()
    {
        BootValley();
        Hold(KeyCode.LeftControl);
        Frames(4);
        // After four frames the height lies strictly between crouched and standing, so the
        // controller shrinks over several frames rather than at once.
        Assert.InRange(Body.height, Move.crouchedHeight + 0.01f, Move.standingHeight - 0.01f);
        Frames(15);
        Assert.Equal("CrouchingMovementState", Move.CurrentState.GetType().Name);
        Assert.Equal(Move.crouchedHeight, Body.height);
        Assert.True(Camera.main.transform.localPosition.y < 0f);
        Release(KeyCode.LeftControl);
        Frames(20);
        Assert.Equal("IdleMovementState", Move.CurrentState.GetType().Name);
        Assert.Equal(Move.standingHeight, Body.height);
        Assert.Equal(0.75f, Camera.main.transform.localPosition.y, 3);

        Hold(KeyCode.LeftControl);
        Frames(20);
        Tap(KeyCode.Space); // a crouch jump stands the player up at once
        Seconds(1);
        // Control is still held, yet one second after the jump the player lands in idle rather
        // than crouching, with the camera at standing height.
        Assert.Equal("IdleMovementState", Move.CurrentState.GetType().Name);
        Assert.Equal(0.75f, Camera.main.transform.localPosition.y, 3);
    }

    [Fact]
    public void CrouchWhileSprintingSlidesForwardThenCrouches()
    {
        BootValley();
        Hold(KeyCode.W, KeyCode.LeftShift);
        Frames(20);
        Release(KeyCode.W, KeyCode.LeftShift);
        Hold(KeyCode.LeftControl);
        Frames(1);
        Assert.Equal("SlidingMovementState", Move.CurrentState.GetType().Name);
        float z = Player.transform.position.z;
        Frames(10);
        Assert.Equal(Move.slidingHeight, Body.height);
        // Sprint momentum alone would carry 8 m/s x 0.2 s; the slide's own drive adds more, with no key held.
        Assert.True(Player.transform.position.z - z > Move.slideSpeed * 0.2f);
        // One plus ten plus fifteen frames is 0.52 s, still inside the slide; ten more frames
        // reach 0.72 s.
        Frames(15);
        Assert.Equal("SlidingMovementState", Move.CurrentState.GetType().Name);
        Frames(10); // past totalSlideTime (0.6 s)
        Assert.Equal("CrouchingMovementState", Move.CurrentState.GetType().Name);
    }

    [Fact]
    public void JumpLandsAndDoubleJumpNeedsTheAbility()
    {
        BootValley();
        Tap(KeyCode.Space);
        Assert.Contains("started Jump at", Log);
        Frames(5);
        Assert.Equal("JumpingMovementState", Move.CurrentState.GetType().Name);
        Assert.True(Player.transform.position.y > 1.5f);
        // Sixty more frames, 1.2 s, cover the whole jump; both the start and the landing lines
        // must be logged.
        Frames(60);
        Assert.Contains("landed at", Log);
        Assert.Equal("IdleMovementState", Move.CurrentState.GetType().Name);

        Tap(KeyCode.L); // debug cheat: gives the "Double Jump" ability
        Assert.True(Player.inventory.HasAbility("Double Jump"));
        Tap(KeyCode.Space);
        // Eighteen frames after a jump, 0.36 s, the player is past the top and falling. A tap then
        // turns velocity upward only because the ability is owned, as the next test shows.
        Frames(18);
        Assert.True(Move.velocity.y < 0f);
        Tap(KeyCode.Space);
        Assert.True(Move.velocity.y > 0f);
    }

    [Fact]
    public void SecondJumpWithoutDoubleJumpDoesNothing()
    {
        BootValley();
        Tap(KeyCode.Space);
        Frames(18);
        float falling = Move.velocity.y;
        Assert.True(falling < 0f);
        Tap(KeyCode.Space);
        // Without the ability the tap changes nothing: gravity keeps pulling, velocity falls
        // further and the jumping state continues.
        Assert.True(Move.velocity.y < falling);
        Assert.Equal("JumpingMovementState", Move.CurrentState.GetType().Name);
    }

    [Fact]
    public void MouseTurnsAndPitchesStrafeTiltsWalkingBobs()
    {
        BootValley();
        Transform cam = Camera.main.transform;
        Input.AddMouseDelta(100, 0);
        Frames(1);
        // Mouse deltas move the view 0.2 degrees a unit. 100 sideways turns the body 20 degrees,
        // and later 225 up lifts the view the 45 degrees back to level.
        Assert.Equal(20f, Player.transform.eulerAngles.y, 1);
        Input.AddMouseDelta(0, 5000);
        Frames(1);
        Assert.Equal(315f, cam.localEulerAngles.x, 1); // clamped at 45 degrees up
        Input.AddMouseDelta(0, -10000);
        Frames(1);
        Assert.Equal(45f, cam.localEulerAngles.x, 1);
        Input.AddMouseDelta(0, 225); // level again
        Frames(1);

        Vector3 camRest = cam.localPosition;
        Transform weapon = Player.inventory.currentWeapon.GetComponentInChildren<WeaponBob>().transform;
        Vector3 weaponRest = weapon.localPosition;
        Hold(KeyCode.D);
        Frames(20);
        Assert.Equal(-3f, Mathf.DeltaAngle(0f, cam.eulerAngles.z), 1); // CameraTilt's maxRotateAngle
        Assert.NotEqual(camRest, cam.localPosition);
        Assert.NotEqual(weaponRest, weapon.localPosition);
    }

    [Fact]
    public void LadderClimbsLeavesToIdleAndJumpsOff()
    {
        BootValley();
        Place(ValleyScene.LadderSpot, 90f);
        Input.AddMouseDelta(0, 200); // look up while facing the ladder (+x)
        Hold(KeyCode.W);
        // Ten frames of W into the ladder enter climbing; 25 more frames, 0.5 s, must lift the
        // player over 1.5 m.
        Frames(10);
        Assert.Equal("ClimbingMovementState", Move.CurrentState.GetType().Name);
        float y = Player.transform.position.y;
        Frames(25);
        Assert.True(Player.transform.position.y - y > 1.5f);

        Release(KeyCode.W);
        Hold(KeyCode.D); // strafes along the face, out of the trigger
        // Waits at most 100 frames for the player to leave the ladder, so a failure ends at the
        // assertion instead of looping forever.
        int n = 0;
        while (Move.CurrentState is ClimbingMovementState && n++ < 100) Frames(1);
        Assert.Equal("WalkingMovementState", Move.CurrentState.GetType().Name);   // idle, then D still held

        Release(KeyCode.D);
        Hold(KeyCode.A);
        n = 0;
        while (!(Move.CurrentState is ClimbingMovementState) && n++ < 100) Frames(1);
        Release(KeyCode.A);
        Tap(KeyCode.Space);
        Assert.Equal("JumpingMovementState", Move.CurrentState.GetType().Name);

        // With the back to the ladder (facing -x) and looking up, W climbs too.
        Seconds(2);
        // Placing the player at the ladder spot, then beside it facing 270 degrees, must leave the
        // climbing state set before W is held.
        Place(ValleyScene.LadderSpot);
        Place(new Vector3(-44.9f, 1.05f, 40f), 270f);
        Assert.IsType<ClimbingMovementState>(Move.CurrentState);
        Hold(KeyCode.W);
        Frames(25);
        Assert.True(Player.transform.position.y > 2f);
    }

    [Fact]
    public void LongFallHurtsOnceOnLanding()
    {
        BootValley();
        Place(ValleyScene.FallSpot);
        Hold(KeyCode.W);
        Frames(30);
        Release(KeyCode.W);
        // Thirty frames of W walk off the fall ledge. Over the next 300 frames, 6 s, health or
        // shields must drop on exactly one frame, and the player comes to rest at height 1.
        Assert.Equal(1, LossesOver(300));
        Assert.Equal(1f, Player.transform.position.y, 1);
        Assert.True(Player.stats.CurrentHealth < Player.stats.MaxHealth);
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "Landed from a fall!"));

        // This case starts 95 m up the ladder; strafing off and falling must also hurt once, not
        // on every frame of the drop.
        Place(ValleyScene.LadderSpot + new Vector3(1.8f, 95f, 0f), 90f); // on the ladder, high up
        Assert.IsType<ClimbingMovementState>(Move.CurrentState);
        Hold(KeyCode.D); // strafes off it
        Assert.Equal(1, LossesOver(300));
    }

    [Fact]
    public void LeavingTheLadderLowDoesNoHarmWhicheverStepItIsEnteredOn()
    {
        // Runs twice, entering the ladder on frame 0 or 1 after placing, so the result must not
        // depend on which fixed step first meets the trigger.
        for (int step = 0; step < 2; step++)
        {
            BootValley();
            Place(ValleyScene.LadderSpot, 90f);
            Frames(step);
            Input.AddMouseDelta(0, 200);
            Hold(KeyCode.W);
            Seconds(2.5f);
            Assert.IsType<ClimbingMovementState>(Move.CurrentState);
            Release(KeyCode.W);
            Hold(KeyCode.D);
            Assert.Equal(0, LossesOver(150));
            Assert.Equal(1f, Player.transform.position.y, 1);
            Release(KeyCode.D);
        }
    }

    /// <summary>How many frames of the next n take health or shields.</summary>
    static int LossesOver(int n)
    {
        int losses = 0;
        // Health and shields are summed so a hit soaked by shields still counts. A frame counts
        // once however much it takes, and gains never count.
        float before = Player.stats.CurrentHealth + Player.stats.CurrentShields;
        for (int i = 0; i < n; i++)
        {
            Frames(1);
            float now = Player.stats.CurrentHealth + Player.stats.CurrentShields;
            if (now < before) losses++;
            before = now;
        }
        return losses;
    }

    [Fact]
    public void ElevatorCarriesThePlayerUpAndLeavingClearsIt()
    {
        BootValley();
        Place(ValleyScene.ElevatorSpot);
        Hold(KeyCode.W);
        int n = 0;
        while (Move.currentElevator == null && n++ < 100) Frames(1);
        Frames(3);
        Release(KeyCode.W);
        Elevator elevator = Move.currentElevator;
        Assert.NotNull(elevator);
        Seconds(2.5f);
        Assert.InRange(elevator.transform.position.y, 40f, 60f); // halfway through totalLerpTime (5 s)
        Assert.True(Player.transform.position.y > elevator.transform.position.y);
        Seconds(2.6f);
        Assert.Equal(ValleyScene.LedgeHeight, elevator.transform.position.y, 2);
        Assert.True(Player.transform.position.y > ValleyScene.LedgeHeight);

        Hold(KeyCode.W); // onto the platform
        Frames(40);
        // Forty frames of W carry the player onto the ledge; leaving must clear currentElevator
        // while the player stays above LedgeHeight.
        Assert.Null(Move.currentElevator);
        Assert.True(Player.transform.position.y > ValleyScene.LedgeHeight);
    }
}
