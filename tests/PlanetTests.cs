using UnityEngine;
using Xunit;

public class PlanetTests
{
    [Fact]
    public void Planet1_takes_aliens_then_is_conquered_and_refuses_what_the_cargo_lacks()
    {
        World.Load(Scenes.Alone);
        conquer1.AliensOnPlanet = 0;
        conquer1.AliensRequired = 150;
        aliens.nbaliens = 100;
        score.scorecount = 0;
        Assert.False(World.Shown("planettext1") || World.Shown("input1"));
        Assert.Null(GameObject.FindWithTag("conquerinput1"));

        Scenes.Touch("Planet1");
        Assert.True(World.Shown("input1") && World.Shown("planettext1"));
        Assert.NotNull(GameObject.FindWithTag("conquerinput1"));
        Assert.NotNull(GameObject.FindWithTag("conquerbutton1"));
        Assert.Equal("150 Aliens required", World.Text("requirementlvl1"));
        Scenes.Type("input1", "60");
        Scenes.Click("conquer1", "numentered1");
        Assert.Equal("Aliens on planet: 60", World.Text("planettext1"));
        Assert.Equal("90 Aliens required", World.Text("requirementlvl1"));
        Assert.Equal((40, 300), (aliens.nbaliens, score.scorecount));

        aliens.nbaliens = 100;
        Scenes.Type("input1", "90");
        Scenes.Click("conquer1", "numentered1");
        Assert.Equal("Planet Conquered", World.Text("planettext1"));
        Assert.Equal("Aliens on planet: 150", World.Text("requirementlvl1"));
        Assert.Equal((0, 10, 300 + 1000 + 450), (conquer1.AliensRequired, aliens.nbaliens, score.scorecount));
        Scenes.Type("input1", "10");
        Scenes.Click("conquer1", "numentered1");
        Assert.Equal((0, 1750 + 50), (aliens.nbaliens, score.scorecount));

        aliens.nbaliens = 10;
        Scenes.Type("input1", "200");
        Scenes.Click("conquer1", "numentered1");
        Assert.Equal("not enough aliens", World.Text("textdisplay1"));
        Assert.Equal((160, 10, 1800), (conquer1.AliensOnPlanet, aliens.nbaliens, score.scorecount));

        Scenes.Touch("Planet1", false);
        Assert.False(World.Shown("input1") || World.Shown("textdisplay1"));
        Assert.Null(GameObject.FindWithTag("conquerbutton1"));
    }
}
