using UnityEngine;
using Xunit;

public class FlightTests
{
    [Fact]
    public void The_ship_thrusts_forward_only_and_the_camera_follows_it()
    {
        World.Load(Scenes.Alone);
        playerMovement ship = World.Get<playerMovement>();
        ship.mvtspeed = 2000f;
        EngineHost.SetAxis("Vertical", 1f);
        World.Frames(50);
        Assert.Equal(2000f, ship.transform.position.z, 2);
        // The camera stays 30 units behind the ship on z.
        Assert.Equal(new Vector3(0f, 0f, 2000f - 30f), ship.mycam.transform.position);

        EngineHost.SetAxis("Vertical", -1f);
        World.Frames(10);
        // Reverse input does not move the ship back.
        Assert.Equal(2000f, ship.transform.position.z, 2);
    }

    [Theory]
    [InlineData("qwerty", 1f, 2f)]
    [InlineData("azerty", 3f, 4f)]
    public void The_keyboard_layout_picks_the_pitch_and_roll_axes(string layout, float pitch, float roll)
    {
        World.Load(Scenes.Settings);
        Scenes.Click("MainMenu", layout);
        World.Load(Scenes.Alone);
        EngineHost.SetAxis("Horizontal", 1.25f);
        EngineHost.SetAxis("Pitch1", 0.25f);
        EngineHost.SetAxis("Roll1", 0.5f);
        EngineHost.SetAxis("Pitch2", 0.75f);
        EngineHost.SetAxis("Roll2", 1f);
        World.Frames(1);
        // One physics step turns 200 * 0.02 = 4 degrees at full input.
        Vector3 turned = World.Ship.transform.rotation.eulerAngles;
        // Each axis turns 4 degrees per unit of input: Horizontal 1.25 gives 5 of yaw, qwerty 0.25
        // and 0.5 give 1 and 2, and azerty 0.75 and 1 give 3 and 4.
        Assert.Equal((pitch, 5f, roll), ((float)System.Math.Round(turned.x, 3), (float)System.Math.Round(turned.y, 3), (float)System.Math.Round(turned.z, 3)));
    }

    [Fact]
    public void The_orbits_turn_their_objects_every_frame()
    {
        World.Load(Scenes.Alone);
        Transform first = World.Get<orbit>().transform, second = World.Get<orbit2>().transform;
        (first.rotation, second.rotation) = (Quaternion.identity, Quaternion.identity);
        // Both rotations start from identity, so only these ten frames count.
        World.Frames(10);
        Assert.Equal(0.5f, first.rotation.eulerAngles.y, 3);
        Assert.Equal(1f, second.rotation.eulerAngles.z, 3);
    }
}
