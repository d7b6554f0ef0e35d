// Stand-in for Photon PUN 2 and its server (Photon.Pun, Photon.Realtime), in process: one local
// player, and the server's list of rooms kept in memory, where a test may add other players' rooms.
// Written from what the project's scripts, example and tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Photon.Chat { }

namespace ExitGames.Client.Photon { }

namespace Photon.Realtime
{
    public enum LobbyType { Default }

    public class TypedLobby
    {
        public TypedLobby(string name, LobbyType type) { }
    }

    public class RoomOptions
    {
        public bool IsVisible = true;
        public bool IsOpen = true;
        public byte MaxPlayers;
    }

    public class Room
    {
        public string Name;
        public int PlayerCount;
        public byte MaxPlayers;
        public bool IsOpen, IsVisible;

        /// <summary>The scene its master client loaded, -1 for none; a client that joins with AutomaticallySyncScene loads it.</summary>
        public int LoadedLevel = -1;

        public Room(string roomName, RoomOptions options)
        {
            Name = roomName;
            MaxPlayers = options.MaxPlayers;
            IsOpen = options.IsOpen;
            IsVisible = options.IsVisible;
        }
    }
}

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        /// <summary>The server's rooms.</summary>
        public static readonly List<Room> Rooms = new List<Room>();
        internal static readonly List<MonoBehaviourPunCallbacks> targets = new List<MonoBehaviourPunCallbacks>();
        static int lastViewId;

        public static bool AutomaticallySyncScene;
        public static bool IsConnected { get; private set; }
        public static Room CurrentRoom { get; private set; }
        public static bool InRoom => CurrentRoom != null;

        /// <summary>Players are numbered in the order they join; the first, who made the room, is its master client.</summary>
        public static int LocalActorNumber { get; private set; }
        public static bool IsMasterClient => InRoom && LocalActorNumber == 1;

        static void Callback(Action<MonoBehaviourPunCallbacks> call)
        {
            foreach (MonoBehaviourPunCallbacks target in targets.ToArray()) call(target);
        }

        public static bool ConnectUsingSettings()
        {
            if (IsConnected)
            {
                Debug.Log("ConnectUsingSettings() failed: already connected.");
                return false;
            }
            IsConnected = true;
            Callback(t => t.OnConnectedToMaster());
            return true;
        }

        public static bool JoinRandomRoom()
        {
            if (!IsConnected || InRoom) return false;
            Room room = Rooms.FirstOrDefault(r => r.IsOpen && r.IsVisible && r.PlayerCount < r.MaxPlayers);
            if (room == null) Callback(t => t.OnJoinRandomFailed(32760, "No match found"));
            else Join(room);
            return true;
        }

        public static bool CreateRoom(string roomName, RoomOptions roomOptions = null, TypedLobby typedLobby = null)
        {
            if (!IsConnected || InRoom) return false;
            if (Rooms.Any(r => r.Name == roomName))
            {
                Callback(t => t.OnCreateRoomFailed(32766, "A game with the specified id already exist."));
                return true;
            }
            var room = new Room(roomName, roomOptions ?? new RoomOptions());
            Rooms.Add(room);
            Join(room);
            return true;
        }

        static void Join(Room room)
        {
            room.PlayerCount++;
            LocalActorNumber = room.PlayerCount;
            CurrentRoom = room;
            Callback(t => t.OnJoinedRoom());
            if (AutomaticallySyncScene && !IsMasterClient && room.LoadedLevel >= 0) SceneManager.LoadScene(room.LoadedLevel);
        }

        /// <summary>Leaves the room, which goes when it is empty.</summary>
        public static void Disconnect()
        {
            if (InRoom && --CurrentRoom.PlayerCount == 0) Rooms.Remove(CurrentRoom);
            CurrentRoom = null;
            LocalActorNumber = 0;
            IsConnected = false;
        }

        public static void LoadLevel(int levelNumber)
        {
            if (IsMasterClient) CurrentRoom.LoadedLevel = levelNumber;
            SceneManager.LoadScene(levelNumber);
        }

        /// <summary>A copy of the prefab of that name, owned by the local player.</summary>
        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation)
        {
            GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(prefabName), position, rotation);
            PhotonView view = go.GetComponent<PhotonView>();
            view.OwnerActorNr = LocalActorNumber;
            view.ViewID = LocalActorNumber * 1000 + ++lastViewId;
            return go;
        }
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnEnable() => PhotonNetwork.targets.Add(this);
        public virtual void OnDisable() => PhotonNetwork.targets.Remove(this);
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnJoinRandomFailed(short returnCode, string message) { }
        public virtual void OnCreateRoomFailed(short returnCode, string message) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute { }

    public enum RpcTarget { All, Others }

    public class PhotonView : MonoBehaviour
    {
        public int ViewID;

        /// <summary>0 for a scene object, else the actor number of the player whose copy this is.</summary>
        public int OwnerActorNr;

        /// <summary>Scene objects are the master client's, and this player's while not in a room.</summary>
        public bool IsMine => OwnerActorNr == 0 ? !PhotonNetwork.InRoom || PhotonNetwork.IsMasterClient : OwnerActorNr == PhotonNetwork.LocalActorNumber;

        /// <summary>Calls the [PunRPC] method on the copies of this view: All here and on the others, Others on the others only.</summary>
        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            foreach (PhotonView view in FindObjectsOfType<PhotonView>())
                if (view.ViewID == ViewID && (view != this || target == RpcTarget.All))
                    foreach (Component c in view.gameObject.components.ToArray())
                    {
                        MethodInfo m = Component.Find(c.GetType(), methodName);
                        if (m != null && m.IsDefined(typeof(PunRPC))) m.Invoke(c, parameters);
                    }
        }
    }
}
