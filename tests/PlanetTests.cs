using System.Linq;
using System.Reflection;
using Photon.Pun;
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
        // FindWithTag does not find inactive objects, so null here means the input is hidden.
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
        // 60 placed: the requirement is 150 - 60 = 90, the cargo 100 - 60 = 40, and the score 60 ×
        // 5 = 300.
        Assert.Equal((40, 300), (aliens.nbaliens, score.scorecount));

        aliens.nbaliens = 100;
        Scenes.Type("input1", "90");
        Scenes.Click("conquer1", "numentered1");
        Assert.Equal("Planet Conquered", World.Text("planettext1"));
        Assert.Equal("Aliens on planet: 150", World.Text("requirementlvl1"));
        // The conquest adds the bonus on top of 5 per alien: 300 + 1000 + 90 × 5 = 1750. The
        // second text then shows the planet's total of 150.
        Assert.Equal((0, 10, 300 + 1000 + 450), (conquer1.AliensRequired, aliens.nbaliens, score.scorecount));
        Scenes.Type("input1", "10");
        Scenes.Click("conquer1", "numentered1");
        // A conquered planet still takes aliens and pays 5 each: 10 gives 50 more.
        Assert.Equal((0, 1750 + 50), (aliens.nbaliens, score.scorecount));

        aliens.nbaliens = 10;
        Scenes.Type("input1", "200");
        Scenes.Click("conquer1", "numentered1");
        Assert.Equal("not enough aliens", World.Text("textdisplay1"));
        // 200 is more than the cargo holds, so nothing moves. The planet keeps 150 + 10 = 160.
        Assert.Equal((160, 10, 1800), (conquer1.AliensOnPlanet, aliens.nbaliens, score.scorecount));

        Scenes.Touch("Planet1", false);
        Assert.False(World.Shown("input1") || World.Shown("textdisplay1"));
        Assert.Null(GameObject.FindWithTag("conquerbutton1"));
    }

    /// <summary>
    /// Each planet has its own class, so its static fields are reached by name.
    /// </summary>
    static FieldInfo Field(int planet, string name) => typeof(conquer1).Assembly.GetType("conquer" + planet).GetField(name);

    [Theory]
    [InlineData(1, 150, 1000)]
    [InlineData(2, 150, 1000)]
    [InlineData(3, 150, 1000)]
    [InlineData(4, 150, 1000)]
    [InlineData(5, 150, 1000)]
    [InlineData(6, 150, 1000)]
    [InlineData(7, 150, 1000)]
    [InlineData(8, 150, 1000)]
    [InlineData(9, 200, 2000)]
    [InlineData(10, 200, 2000)]
    [InlineData(11, 200, 2000)]
    [InlineData(12, 200, 2000)]
    [InlineData(13, 200, 2000)]
    [InlineData(14, 200, 2000)]
    [InlineData(15, 200, 2000)]
    [InlineData(16, 250, 3000)]
    [InlineData(17, 250, 3000)]
    [InlineData(18, 250, 3000)]
    public void Every_planet_takes_aliens_then_is_conquered_with_its_own_requirement_and_bonus(int planet, int required, int bonus)
    {
        World.Load(Scenes.Alone);
        Field(planet, "AliensOnPlanet").SetValue(null, 0);
        Field(planet, "AliensRequired").SetValue(null, Field(planet, "AliensRequiredSet").GetValue(null));
        (aliens.nbaliens, score.scorecount) = (required + 5, 0);
        // The cargo holds 5 more than required, so every placement below fits and the last one
        // empties it.
        Scenes.Touch("Planet" + planet);
        void Place(int count)
        {
            Scenes.Type("input" + planet, count.ToString());
            Scenes.Click("conquer" + planet, "numentered" + planet);
        }

        Place(-10);
        // A negative count is refused with the same message as too many.
        Assert.Equal("not enough aliens", World.Text("textdisplay" + planet));
        Assert.Equal((required + 5, 0, required), (aliens.nbaliens, score.scorecount, (int)Field(planet, "AliensRequired").GetValue(null)));

        Place(10);
        Assert.Equal("Aliens on planet: 10", World.Text("planettext" + planet));
        Assert.Equal(required - 10 + " Aliens required", World.Text("requirementlvl" + planet));
        Assert.Equal(50, score.scorecount);

        // More on the planet than still required is not yet a conquest.
        Place(required - 20);
        Scenes.Touch("Planet" + planet, false);
        // Another player's 5 raises the requirement from 10 to 15 but not this player's count on
        // the planet.
        World.Ship.GetComponent<PhotonView>().RPC("RPC_SyncronisedAliens", RpcTarget.All, 5, planet);
        Scenes.Touch("Planet" + planet);
        Assert.Equal("15 Aliens required", World.Text("requirementlvl" + planet));
        Place(1);
        Assert.Equal("Aliens on planet: " + (required - 9), World.Text("planettext" + planet));
        Assert.Equal("14 Aliens required", World.Text("requirementlvl" + planet));

        Place(14);
        Assert.Equal("Planet Conquered", World.Text("planettext" + planet));
        Assert.Equal("Aliens on planet: " + (required + 5), World.Text("requirementlvl" + planet));
        // 10 + (required - 20) + 1 + 14 = required + 5 placed, all paid at 5 each, so the score is
        // bonus + 5 × (required + 5).
        Assert.Equal((0, 0, bonus + 5 * (required + 5)), ((int)Field(planet, "AliensRequired").GetValue(null), aliens.nbaliens, score.scorecount));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    [InlineData(11)]
    [InlineData(12)]
    [InlineData(13)]
    [InlineData(14)]
    [InlineData(15)]
    [InlineData(16)]
    [InlineData(17)]
    [InlineData(18)]
    [InlineData(19)]
    public void A_placement_from_another_player_refills_an_emptied_requirement_then_adds_its_total(int planet)
    {
        World.Load(Scenes.Alone);
        PhotonView view = World.Ship.GetComponent<PhotonView>();
        // Only planets 1 to 18 are reset. For planet 19, every one of them must still be 0 at the
        // end.
        for (int i = 1; i <= 18; i++) Field(i, "AliensRequired").SetValue(null, 0);

        view.RPC("RPC_SyncronisedAliens", RpcTarget.All, 7, planet);
        view.RPC("RPC_SyncronisedAliens", RpcTarget.All, 7, planet);
        for (int i = 1; i <= 18; i++)
            Assert.Equal(i == planet ? (int)Field(i, "AliensRequiredSet").GetValue(null) + 14 : 0, Field(i, "AliensRequired").GetValue(null));
    }

    [Fact]
    public void A_placement_that_is_not_a_number_is_refused_and_changes_no_count()
    {
        World.Load(Scenes.Alone);
        (conquer1.AliensOnPlanet, conquer1.AliensRequired, aliens.nbaliens, score.scorecount) = (0, 150, 100, 0);
        Scenes.Touch("Planet1");
        Scenes.Type("input1", "ten");
        // The method is called directly, so text that is not a number reaches the handler itself.
        World.Get<conquer1>().numentered1();
        Assert.Equal("not enough aliens", World.Text("textdisplay1"));
        Assert.Equal((0, 150, 100, 0), (conquer1.AliensOnPlanet, conquer1.AliensRequired, aliens.nbaliens, score.scorecount));
    }
}
