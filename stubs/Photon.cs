// A plain stand-in for Photon that lets the scripts run; it is not the library.
// It plays the game server in memory, in this process: rooms live here, and the callbacks are
// sent by name to the scene's scripts.
using System.Collections.Generic;
using UnityEngine;

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour { }
}

public enum ClientState { PeerCreated, JoinedLobby, Joined }

public static class PhotonNetwork
{
    public static ClientState connectionStateDetailed;

    // Room name to the players in it.
    public static readonly Dictionary<string, int> rooms = new();

    // The Resources folder: prefabs by name.
    public static readonly Dictionary<string, GameObject> prefabs = new();

    public static bool ConnectUsingSettings(string gameVersion)
    {
        connectionStateDetailed = ClientState.JoinedLobby;
        Engine.Broadcast("OnJoinedLobby");
        return true;
    }

    public static bool JoinRoom(string roomName)
    {
        if (!rooms.ContainsKey(roomName))
        {
            Engine.Broadcast("OnPhotonJoinRoomFailed");
            return false;
        }
        rooms[roomName]++;
        connectionStateDetailed = ClientState.Joined;
        Engine.Broadcast("OnJoinedRoom");
        return true;
    }

    public static bool CreateRoom(string roomName)
    {
        rooms[roomName] = 0;
        return JoinRoom(roomName);
    }

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group) =>
        Object.Instantiate(prefabs[prefabName], position, rotation);
}
