using UnityEngine;
using Xunit;

public class FreeCameraTests : World
{
    [Fact]
    public void HoldingWMovesTheCameraForwardAtTenUnitsASecond()
    {
        Camera_WASD_movement mover = null;
        Host.Build(() => mover = New<Camera_WASD_movement>());

        Hold("w", 50);

        // The comments' rate: 5 units a second from each of the two blocks, with no Shift or Space.
        Assert.InRange(mover.transform.position.z, 9.6f, 10.01f);
        Assert.InRange(mover.transform.position.x, -0.01f, 0.01f);
    }
}
