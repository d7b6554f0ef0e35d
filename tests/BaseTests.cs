using Xunit;

public class BaseTests
{
    [Fact]
    public void Base_takes_aliens_from_the_cargo_and_refuses_more_than_it_holds()
    {
        World.Load(Scenes.Alone);
        aliendeploy.AliensInBase = 0;
        aliens.nbaliens = 50;
        Assert.False(World.Shown("shipbasetext"));

        Scenes.Touch("Base");
        Scenes.Type("deployinput", "30");
        Scenes.Click("aliendeploy", "numentered");
        Assert.Equal("Aliens in base: 30", World.Text("shipbasetext"));
        Assert.Equal("ALIENSIBASE: 30", World.Text("aliensinbase"));
        Assert.Equal(20, aliens.nbaliens);

        Scenes.Type("deployinput", "80");
        Scenes.Click("aliendeploy", "numentered");
        Assert.Equal("not enough aliens", World.Text("deploydisplay"));
        Assert.Equal((20, 30), (aliens.nbaliens, aliendeploy.AliensInBase));

        Scenes.Type("deployinput", "-20");
        Scenes.Click("aliendeploy", "numentered");
        Assert.Equal("not enough aliens", World.Text("deploydisplay"));
        Assert.Equal((20, 30), (aliens.nbaliens, aliendeploy.AliensInBase));
    }
}
