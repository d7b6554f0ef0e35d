using UnityEngine;
using Xunit;

public class MenuTests
{
    [Theory]
    [InlineData(Scenes.Menu, "PlayGame", Scenes.Alone)]
    [InlineData(Scenes.Menu, "Go2Settings", Scenes.Settings)]
    [InlineData(Scenes.Settings, "Return", Scenes.Menu)]
    [InlineData(Scenes.Settings, "PlayGame", Scenes.Settings2)]
    [InlineData(Scenes.Settings2, "Go2Settings2", Scenes.Settings)]
    public void Each_menu_button_leads_to_its_scene(int from, string button, int to)
    {
        World.Load(from);
        // From Settings, PlayGame opens Settings2, not the game.
        Scenes.Click("MainMenu", button);
        World.Frames(1);
        Assert.Equal(to, World.Scene);
    }

    [Fact]
    public void Quit_from_the_menu_and_from_the_pause_menu_ends_the_game()
    {
        int quits = 0;
        System.Action quit = () => quits++;
        // The handler is removed before the assert, so quits from later tests are not counted.
        Application.quitting += quit;
        World.Load(Scenes.Menu);
        Scenes.Click("MainMenu", "QuitGame");
        World.Load(Scenes.Alone);
        Scenes.Click("PauseMenu", "QuitGame");
        Application.quitting -= quit;
        Assert.Equal(2, quits);
    }

    [Fact]
    public void Mute_toggles_the_sound_and_is_restored_when_a_menu_starts()
    {
        // MUTED is stored in PlayerPrefs and outlives a test, so it is cleared first.
        PlayerPrefs.SetInt("MUTED", 0);
        World.Load(Scenes.Settings);
        Assert.False(AudioListener.pause);
        Scenes.Click("MainMenu", "MutePressed");
        Assert.True(AudioListener.pause);

        // The listener is unpaused by hand, so the next scene has to restore the mute from MUTED.
        AudioListener.pause = false;
        Scenes.Click("MainMenu", "PlayGame");
        World.Frames(2);
        Assert.Equal(Scenes.Settings2, World.Scene);
        Assert.True(AudioListener.pause);
        Scenes.Click("MainMenu", "MutePressed");
        // The second press clears the stored flag as well as the listener.
        Assert.Equal((false, 0), (AudioListener.pause, PlayerPrefs.GetInt("MUTED")));
    }

    [Fact]
    public void Escape_pauses_and_resumes_and_the_pause_menu_leads_back_to_the_menu()
    {
        // GameIsPaused is static and may be left set by an earlier test.
        PauseMenu.GameIsPaused = false;
        World.Load(Scenes.Alone);
        EngineHost.SetAxis("Vertical", 1f);
        EngineHost.PressKey(KeyCode.Escape);
        World.Frames(1);
        Vector3 stopped = World.Ship.transform.position;
        World.Frames(10);
        Assert.Equal((0f, true, true), (Time.timeScale, PauseMenu.GameIsPaused, World.Shown("PausePanel")));
        // With timeScale at 0 the ship does not move, although thrust is still held.
        Assert.Equal(stopped, World.Ship.transform.position);

        EngineHost.PressKey(KeyCode.Escape);
        World.Frames(1);
        Assert.Equal((1f, false, false), (Time.timeScale, PauseMenu.GameIsPaused, World.Shown("PausePanel")));
        EngineHost.PressKey(KeyCode.Escape);
        World.Frames(1);
        Scenes.Click("PauseMenu", "Resume");
        Assert.Equal((1f, false), (Time.timeScale, World.Shown("PausePanel")));

        EngineHost.PressKey(KeyCode.Escape);
        World.Frames(1);
        // Multi is cleared so LoadMenu does not take the disconnecting path.
        Photon_Lobby.Multi = false;
        Scenes.Click("PauseMenu", "LoadMenu");
        World.Frames(1);
        Assert.Equal((Scenes.Menu, 1f), (World.Scene, Time.timeScale));
    }
}
