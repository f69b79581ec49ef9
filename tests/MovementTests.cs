using UnityEngine;
using Xunit;

public class MovementTests : Harness
{
    [Fact]
    public void Scratch()
    {
        BootValley();
        var sb = new System.Text.StringBuilder();
        Elevator el = Object.FindObjectOfType<Elevator>();
        Hold(KeyCode.A); Frames(150); Release(KeyCode.A); Frames(100);
        Hold(KeyCode.W); Frames(95);
        for (int i = 0; i < 40; i++)
        {
            Frames(1);
            if (i == 4) Release(KeyCode.W);
            sb.AppendLine(i + " p " + Player.transform.position + " deck " + el.transform.position + " d " + el.elevatorDelta + " cur " + (Player.movement.currentElevator != null) + " vel " + Player.movement.velocity + " " + Player.movement.CurrentState.GetType().Name + " g " + Player.movement.IsGrounded());
        }
        System.IO.File.WriteAllText("/tmp/art-move/scratch/out.txt", sb.ToString());
    }
}
