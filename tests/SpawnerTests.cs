/*
 * Tests the spawners of the Alone scene: each test loads it afresh through World, steps frames and
 * counts the clones with colliders that carry each prefab's name. Counts and positions are read
 * after fixed frame counts, so every assertion depends on the frame length World.Frames uses. The
 * asteroid test also steps whole one-second frames through EngineHost to reach its lifetime
 * bounds.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnerTests
{
    /// <summary>
    /// Each axis is checked on its own, so the allowed region is a cube: (40000, 40000, 40000)
    /// passes for 50000 though its distance from the origin is larger.
    /// </summary>
    static bool Within(GameObject go, float area) =>
        Math.Abs(go.transform.position.x) <= area && Math.Abs(go.transform.position.y) <= area && Math.Abs(go.transform.position.z) <= area;

    [Theory]
    [InlineData("AlienLoss")]
    [InlineData("AlienPower")]
    [InlineData("LimitPower")]
    [InlineData("SpeedPower")]
    public void Each_pickup_spawner_makes_its_pickup_once_a_second_within_50000(string pickup)
    {
        World.Load(Scenes.Alone);
        Assert.Single(World.Spawned(pickup));
        World.Frames(240);
        Assert.Equal(5, World.Spawned(pickup).Length);
        Assert.All(World.Spawned(pickup), go => Assert.True(Within(go, 50000f)));
    }

    [Fact]
    public void The_alien_spawner_makes_an_alien_a_frame_within_100000()
    {
        World.Load(Scenes.Alone);
        World.Frames(100);
        Assert.Equal(101, World.Spawned("Alien").Length);
        Assert.All(World.Spawned("Alien"), go => Assert.True(Within(go, 100000f)));
    }

    [Fact]
    public void Asteroids_come_after_1_second_then_every_5_drift_spin_empty_the_cargo_and_live_50_to_90_seconds()
    {
        World.Load(Scenes.Alone);
        World.Frames(40);
        Assert.Empty(World.Spawned("Asteroid"));
        World.Frames(35);
        GameObject first = World.Spawned("Asteroid").Single();
        Assert.True(Within(first, 35000f));
        Vector3 position = first.transform.position;
        Quaternion rotation = first.transform.rotation;
        World.Frames(220);
        Assert.Single(World.Spawned("Asteroid"));
        Assert.NotEqual(position, first.transform.position);
        Assert.NotEqual(rotation, first.transform.rotation);
        World.Frames(30);
        Assert.Equal(2, World.Spawned("Asteroid").Length);

        // A nonzero count lets the touch below show it cleared to zero while the asteroid itself
        // survives.
        aliens.nbaliens = 50;
        Scenes.Touch("Asteroid");
        World.Frames(1);
        Assert.Equal(0, aliens.nbaliens);
        Assert.False(first == null);

        // The asteroid still exists after 44 more seconds and is gone after 85; Unity's null check
        // reports a destroyed object as null.
        for (int i = 0; i < 44; i++) EngineHost.Frame(1f);
        Assert.False(first == null);
        for (int i = 0; i < 41; i++) EngineHost.Frame(1f);
        Assert.True(first == null);
    }
}
