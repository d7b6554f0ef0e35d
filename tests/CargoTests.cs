using System.Linq;
using UnityEngine;
using Xunit;

public class CargoTests
{
    /// <summary>The game alone, with one of each pickup out.</summary>
    static void Game(int cargo, int limit = 100)
    {
        World.Load(Scenes.Alone);
        // The counts are set only after the ten frames, so the scene runs those frames on its own
        // starting values.
        World.Frames(10);
        (aliens.nbaliens, score.scorecount, limitpowerparam.limit) = (cargo, 0, limit);
    }

    [Fact]
    public void An_alien_pays_10_aliens_and_50_points_under_the_limit_and_goes_when_it_reaches_a_planet()
    {
        Game(95);
        GameObject[] spawned = World.Spawned("Alien");
        Scenes.Touch(spawned[0].name);
        World.Frames(1);
        Assert.Equal((105, 50), (aliens.nbaliens, score.scorecount));
        // Unity's == reports a destroyed object as null, so this checks that the alien was
        // removed.
        Assert.True(spawned[0] == null);

        GameObject next = World.Spawned("Alien")[0];
        Scenes.Touch(next.name);
        World.Frames(1);
        // At 105 the cargo is over the limit of 100, so a second alien adds nothing and stays.
        Assert.Equal((105, 50), (aliens.nbaliens, score.scorecount));
        Assert.False(next == null);

        next.SendMessage("OnTriggerEnter", World.Find("Planet3").GetComponent<Collider>());
        World.Frames(1);
        Assert.True(next == null);
    }

    [Fact]
    public void Aliens_spin_about_z_only_and_live_90_to_180_seconds()
    {
        World.Load(Scenes.Alone);
        GameObject first = World.Spawned("Alien")[0];
        World.Frames(10);
        Vector3 spin = first.transform.rotation.eulerAngles;
        Assert.True(spin.x == 0f && spin.y == 0f && spin.z != 0f);

        for (int i = 0; i < 89; i++) EngineHost.Frame(1f);
        Assert.False(first == null);
        for (int i = 0; i < 91; i++) EngineHost.Frame(1f);
        Assert.True(first == null);
    }

    [Fact]
    public void The_collectable_gives_10_aliens_and_50_points_while_the_cargo_is_under_the_limit()
    {
        Game(95);
        Scenes.Touch("Collectable");
        // 95 + 10 = 105 passes the limit of 100 and is kept. The next touch is refused because 105
        // is not under it.
        Assert.Equal((105, 50), (aliens.nbaliens, score.scorecount));
        Scenes.Touch("Collectable");
        Assert.Equal((105, 50), (aliens.nbaliens, score.scorecount));
        World.Frames(1);
        Assert.Null(World.Get<collect>());
    }

    [Fact]
    public void Pickups_empty_the_cargo_fill_it_to_the_limit_and_speed_the_ship_up()
    {
        Game(30);
        World.Get<playerMovement>().mvtspeed = 2000f;
        Scenes.Touch("AlienPower");
        Assert.Equal(100, aliens.nbaliens);
        Scenes.Touch("AlienLoss");
        Assert.Equal(0, aliens.nbaliens);
        Scenes.Touch("SpeedPower");
        Assert.Equal(2100f, World.Get<playerMovement>().mvtspeed);
        World.Frames(1);
        Assert.Empty(World.Spawned("AlienPower").Concat(World.Spawned("AlienLoss")).Concat(World.Spawned("SpeedPower")));
    }

    [Fact]
    public void A_limit_pickup_raises_the_cargo_limit_for_aliens_the_collectable_and_alien_power()
    {
        Game(100);
        Scenes.Touch("Alien");
        // A cargo equal to the limit is refused; it must be strictly under.
        Assert.Equal((100, 0), (aliens.nbaliens, score.scorecount));

        Scenes.Touch("LimitPower");
        Assert.Equal(110, limitpowerparam.limit);
        World.Frames(1);
        Scenes.Touch("Alien");
        Assert.Equal((110, 50), (aliens.nbaliens, score.scorecount));
        aliens.nbaliens = 100;
        Scenes.Touch("Collectable");
        // The collectable still adds its full 10 past the raised limit: 100 + 10 = 110, and the
        // score goes 50 + 50.
        Assert.Equal((110, 100), (aliens.nbaliens, score.scorecount));
        aliens.nbaliens = 40;
        Scenes.Touch("AlienPower");
        // AlienPower fills the cargo up to the raised limit, not to 100.
        Assert.Equal(110, aliens.nbaliens);
    }

    [Fact]
    public void The_bar_shows_the_cargo_on_a_scale_of_100()
    {
        Game(40);
        World.Frames(1);
        // 40 / 100 = 0.4.
        Assert.Equal(0.4f, World.Get<UnityEngine.UI.Image>().fillAmount, 3);
        aliens.nbaliens = 150;
        World.Frames(1);
        // Unity clamps fillAmount to 1, so 150 shows as a full bar.
        Assert.Equal(1f, World.Get<UnityEngine.UI.Image>().fillAmount);
    }
}
