using Xunit;

public class CargoTests
{
    [Fact]
    public void A_limit_pickup_raises_the_cargo_limit_for_aliens_the_collectable_and_alien_power()
    {
        World.Load(Scenes.Alone);
        World.Frames(60);
        limitpowerparam.limit = 100;
        (aliens.nbaliens, score.scorecount) = (100, 0);
        Scenes.Touch("Alien");
        Assert.Equal((100, 0), (aliens.nbaliens, score.scorecount));

        Scenes.Touch("LimitPower");
        Assert.Equal(110, limitpowerparam.limit);
        World.Frames(1);
        Scenes.Touch("Alien");
        Assert.Equal((110, 50), (aliens.nbaliens, score.scorecount));
        aliens.nbaliens = 100;
        Scenes.Touch("Collectable");
        Assert.Equal((110, 100), (aliens.nbaliens, score.scorecount));
        aliens.nbaliens = 40;
        Scenes.Touch("AlienPower");
        Assert.Equal(110, aliens.nbaliens);
    }
}
