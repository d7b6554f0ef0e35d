/*
 * Connects to Photon when the lobby starts, and on the multiplayer button joins a random room,
 * creating one when none is available. Start clears saved preferences except the mute flag before
 * connecting. A failed random join calls CreateRoom, which picks a random room number, and a
 * failed create calls CreateRoom again. The two static flags record that multiplayer mode was
 * chosen, for other code to read.
 */
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


public class Photon_Lobby : MonoBehaviourPunCallbacks
{
    //Connects the player to the photon room.
    public static Photon_Lobby lobby;
    public static bool Multi = false;
    public static bool gameModeSelection = false;
    
    
    private void Awake()
    {
        lobby = this;
        // Set in Awake so that clients in the room follow the scenes the master client loads.
        PhotonNetwork.AutomaticallySyncScene = true;
        
    }

    // Start is called before the first frame update
    void Start()
    {
        // Every start of the lobby erases all saved PlayerPrefs but the mute setting.
        int muted = PlayerPrefs.GetInt("MUTED");
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("MUTED", muted);
        Debug.Log("Connecting to Photon Network");
        PhotonNetwork.ConnectUsingSettings();
    }

    

    public override void OnConnectedToMaster()
    {
        Debug.Log("You are now connected to the photon");
        
    }

    public void OnMulPlayButton()
    {
        Multi = true;
        gameModeSelection = true;

        Debug.Log("The player is joining a room");
        PhotonNetwork.JoinRandomRoom();
    }

    public override void OnJoinRandomFailed(short returnCode, string message)
    {
        Debug.Log("There are no Room available at this time. HopeFully, the room will be created");
        CreateRoom();
    }

    void CreateRoom()
    {
       
        // CreateRoom does nothing while disconnected, so a failed join before connecting leaves
        // the player without a room.
        if (PhotonNetwork.IsConnected)
        {
            Debug.Log("Trying to create a new room");
            // Random.Range with int arguments excludes the upper bound, so names run from Room0 to
            // Room999.
            int globalid = Random.Range(0, 1000);
            
            
            // MaxPlayers is a byte, so the cast turns the setting of 4 into 4.
            RoomOptions myRoomOptions = new RoomOptions()
            {
                IsVisible = true, IsOpen = true, MaxPlayers = (byte) MultiplayerSettings.maxPlayers
                
            };
            
            TypedLobby mytypedLobby = new TypedLobby(globalid.ToString(), LobbyType.Default);
            
            PhotonNetwork.CreateRoom("Room" + globalid, myRoomOptions, null);
        }
    }
    
    public override void OnJoinedRoom()
    {
        Debug.Log("The player join a room");
        
    }

    public override void OnCreateRoomFailed(short returnCode, string message)
    {
        Debug.Log("Failing to create a room. There may be already a room with the same name.");
        // Each retry draws a new random number, and there is no limit on the number of attempts.
        CreateRoom();
    }

    
}
