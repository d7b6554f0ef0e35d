/*
 * Drives the round timer by clicking through the menu or setting the length flags, then advancing
 * whole seconds with Play and checking the countdown text, time scale and end panel one second
 * before the end and at it.
 */
using UnityEngine;
using Xunit;

public class TimerTests
{
    static void Play(int seconds)
    {
        for (int i = 0; i < seconds; i++) EngineHost.Frame(1f);
    }

    [Fact]
    public void A_five_minute_game_ends_at_300_seconds_with_the_score_on_the_end_panel()
    {
        World.Load(Scenes.Settings);
        Scenes.Click("MainMenu", "FiveMin");
        Scenes.Click("MainMenu", "Return");
        World.Frames(1);
        Scenes.Click("MainMenu", "PlayGame");
        World.Frames(2);
        (score.scorecount, Photon_Lobby.Multi) = (1234, false);

        Play(299);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(World.Shown("endpanel"));
        Assert.Equal("Time left: 0:01", World.Text("timetext"));
        Play(1);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Game over. Score: 1234", World.Text("endpanel"));
    }

    [Fact]
    public void With_no_length_chosen_the_game_lasts_ten_minutes()
    {
        (MainMenu.fiveMinutes, MainMenu.notTenMinutes) = (false, false);
        World.Load(Scenes.Alone);
        Play(599);
        Assert.False(World.Shown("endpanel"));
        Play(1);
        Assert.True(World.Shown("endpanel"));
    }
}
