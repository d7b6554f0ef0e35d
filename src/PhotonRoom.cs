using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the multiplayer game once the lobby has joined a room, and creates this player's ship when
/// the multiplayer scene has loaded.
/// </summary>
public class PhotonRoom : MonoBehaviourPunCallbacks
{
    public static PhotonRoom room;
    public string shipPrefab = "PlayerShip";

    private void Awake()
    {
        // Kept across scene loads like MultiplayerSettings; a later copy destroys its GameObject.
        if (PhotonRoom.room == null)
        {
            PhotonRoom.room = this;
        }
        else
        {
            if (PhotonRoom.room != this)
                Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SceneManager.sceneLoaded += OnSceneFinishedLoading;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        SceneManager.sceneLoaded -= OnSceneFinishedLoading;
    }

    public override void OnJoinedRoom()
    {
        // The first player in the room is number 1; scores has a slot for every player number.
        PhotonPlayer.myNumberInRoom = PhotonNetwork.CurrentRoom.PlayerCount;
        PhotonPlayer.scores = new int[MultiplayerSettings.maxPlayers + 1];
        // The other players follow the master's scene through AutomaticallySyncScene.
        if (PhotonNetwork.IsMasterClient)
        {
            PhotonNetwork.LoadLevel(MultiplayerSettings.MLScene);
        }
    }

    void OnSceneFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        if (scene.buildIndex == MultiplayerSettings.MLScene)
        {
            Transform spawnPoint = GameSetUp.GS.spawnPoints[PhotonPlayer.myNumberInRoom - 1];
            PhotonNetwork.Instantiate(shipPrefab, spawnPoint.position, spawnPoint.rotation);
        }
    }
}
