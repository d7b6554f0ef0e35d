using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

public class MultiplayerTests
{
    /// <summary>The menu, freshly connected to a server whose rooms are these.</summary>
    static void Menu(params Room[] rooms)
    {
        // Multi is static, so it is cleared for every menu start.
        Photon_Lobby.Multi = false;
        World.Load(Scenes.Menu);
        // Rooms are added after the load because Load clears the room list.
        PhotonNetwork.Rooms.AddRange(rooms);
    }

    static GameObject PlayFromMenu()
    {
        Scenes.Click("Photon_Lobby", "OnMulPlayButton");
        World.Frames(2);
        // This is null if no ship tagged Player has appeared within the two frames.
        return GameObject.FindWithTag("Player");
    }

    [Fact]
    public void With_no_room_open_the_lobby_makes_one_and_the_own_ship_appears_at_the_first_spawn_point()
    {
        // The only room is closed, so the lobby makes a second room rather than joining it.
        Menu(new Room("Room5", new RoomOptions { MaxPlayers = 4, IsOpen = false }) { PlayerCount = 1 });
        GameObject ship = PlayFromMenu();

        Assert.True(Photon_Lobby.Multi);
        Assert.StartsWith("Room", PhotonNetwork.CurrentRoom.Name);
        Assert.Equal((1, 4, 2), (PhotonNetwork.CurrentRoom.PlayerCount, (int)PhotonNetwork.CurrentRoom.MaxPlayers, PhotonNetwork.Rooms.Count));
        Assert.Equal(Scenes.Multiplayer, World.Scene);
        Assert.Equal(1, PhotonPlayer.myNumberInRoom);
        // Player number n starts at spawnPoints[n - 1].
        Assert.Equal(GameSetUp.GS.spawnPoints[0].position, ship.transform.position);
        Assert.True(ship.GetComponent<PhotonView>().IsMine);
        GameObject cam = ship.GetComponent<playerMovement>().mycam;
        Assert.True(cam.activeSelf);
        Assert.Equal(new Vector3(1000f, 0f, -30f), cam.transform.position);
    }

    [Fact]
    public void The_lobby_joins_another_players_open_room_and_follows_its_master_into_the_game()
    {
        // LoadedLevel is what makes the joining player follow the master into the multiplayer
        // scene.
        var room = new Room("Room7", new RoomOptions { MaxPlayers = 4 }) { PlayerCount = 1, LoadedLevel = Scenes.Multiplayer };
        Menu(room);
        GameObject ship = PlayFromMenu();

        Assert.Same(room, PhotonNetwork.CurrentRoom);
        // Joining raises the room's count to 2, and the joiner is not the master.
        Assert.Equal((2, 2, false), (room.PlayerCount, PhotonPlayer.myNumberInRoom, PhotonNetwork.IsMasterClient));
        Assert.Equal(GameSetUp.GS.spawnPoints[1].position, ship.transform.position);
        Assert.True(ship.GetComponent<PhotonView>().IsMine);
    }

    [Fact]
    public void A_room_name_that_is_taken_is_made_again_under_another_number()
    {
        UnityEngine.Random.InitState(7);
        string taken = "Room" + UnityEngine.Random.Range(0, 1000);
        Menu(new Room(taken, new RoomOptions { MaxPlayers = 4 }) { PlayerCount = 4 });
        // The same seed makes the lobby draw the taken name first. That room is full at 4 of 4, so
        // the lobby has to draw again.
        UnityEngine.Random.InitState(7);
        PlayFromMenu();

        Assert.NotEqual(taken, PhotonNetwork.CurrentRoom.Name);
        Assert.Equal(2, PhotonNetwork.Rooms.Count);
        Assert.NotNull(GameObject.FindWithTag("Player"));
    }

    [Fact]
    public void Placing_aliens_raises_the_requirement_on_the_other_players_copies()
    {
        Menu();
        GameObject ship = PlayFromMenu();
        // Another player's copy of this ship, on the same view.
        var copy = new GameObject("OtherPlayersCopy");
        // The copy shares the view ID but belongs to actor 2, so it is not this player's own.
        PhotonView view = copy.AddComponent<PhotonView>();
        (view.ViewID, view.OwnerActorNr) = (ship.GetComponent<PhotonView>().ViewID, 2);
        copy.AddComponent<playerMovement>();
        conquer2.AliensOnPlanet = 0;
        conquer2.AliensRequired = 150;
        aliens.nbaliens = 200;

        Scenes.Touch("Planet2");
        Scenes.Type("input2", "40");
        Scenes.Click("conquer2", "numentered2");
        // Placing 40 lowers the local requirement: 150 - 40 = 110.
        Assert.Equal(110, conquer2.AliensRequired);
        World.Frames(1);
        // The copy adds the amount placed; here one process holds both players' statics.
        Assert.Equal(110 + 40, conquer2.AliensRequired);

        Scenes.Type("input2", "160");
        Scenes.Click("conquer2", "numentered2");
        // Placing 160 against 110 empties the requirement to 0. The copy then refills it to planet
        // 2's set 150 and adds the 160.
        Assert.Equal(0, conquer2.AliensRequired);
        World.Frames(1);
        Assert.Equal(150 + 160, conquer2.AliensRequired);
    }

    [Fact]
    public void Each_player_is_told_its_position_from_the_scores_of_all()
    {
        World.Load(Scenes.Alone);
        PhotonView view = GameObject.FindWithTag("Player").GetComponent<PhotonView>();
        (PhotonPlayer.myNumberInRoom, PhotonPlayer.scores, score.scorecount) = (1, new int[5], 20);

        // Playing alone at 20 points is first place.
        World.Frames(1);
        Assert.Equal(1, playerMovement.positionInGame);
        view.RPC("RPC_SynchronizedScore", RpcTarget.All, 2, 30);
        Assert.Equal(2, playerMovement.positionInGame);
        view.RPC("RPC_SynchronizedScore", RpcTarget.All, 2, 40);
        Assert.Equal(2, playerMovement.positionInGame);
        // The table is indexed by player number, and slot 0 is unused: this player's 20 is in slot
        // 1 and player 2's 40 is in slot 2.
        Assert.Equal(new[] { 0, 20, 40, 0, 0 }, PhotonPlayer.scores);
    }

    [Fact]
    public void Tied_players_share_the_better_position_and_a_bad_player_number_or_no_table_changes_nothing()
    {
        World.Load(Scenes.Alone);
        PhotonView view = World.Ship.GetComponent<PhotonView>();
        (PhotonPlayer.myNumberInRoom, PhotonPlayer.scores, score.scorecount) = (1, new int[5], 30);
        view.RPC("RPC_SynchronizedScore", RpcTarget.All, 1, 30);
        view.RPC("RPC_SynchronizedScore", RpcTarget.All, 2, 30);
        view.RPC("RPC_SynchronizedScore", RpcTarget.All, 3, 50);
        // The position is one more than the number of strictly higher scores. Only player 3's 50
        // beats 30, so the tie with player 2 gives position 2.
        Assert.Equal(2, playerMovement.positionInGame);

        view.RPC("RPC_SynchronizedScore", RpcTarget.All, 5, 100);
        view.RPC("RPC_SynchronizedScore", RpcTarget.All, -1, 100);
        // With five slots, only numbers up to 4 are written; 5 and -1 change nothing.
        Assert.Equal(new[] { 0, 30, 30, 50, 0 }, PhotonPlayer.scores);
        PhotonPlayer.scores = null;
        view.RPC("RPC_SynchronizedScore", RpcTarget.All, 4, 100);
        // Without a table the position stays where it was.
        Assert.Equal(2, playerMovement.positionInGame);
    }

    [Fact]
    public void Leaving_from_the_pause_menu_disconnects_and_goes_back_to_the_menu()
    {
        Menu();
        PlayFromMenu();
        EngineHost.PressKey(KeyCode.Escape);
        World.Frames(1);

        Scenes.Click("PauseMenu", "LoadMenu");
        World.Frames(1);
        Assert.Equal(Scenes.Menu, World.Scene);
        // Leaving clears the connection, the Multi flag and the pause together, and puts timeScale
        // back to 1.
        Assert.False(PhotonNetwork.IsConnected || Photon_Lobby.Multi || PauseMenu.GameIsPaused);
        Assert.Empty(PhotonNetwork.Rooms);
        Assert.Equal(1f, Time.timeScale);
    }
}
