// Stand-in for Photon PUN (Photon.Pun) in offline mode: no server, the room lives in this process.
// Callbacks reach the MonoBehaviourPunCallbacks that are enabled, RPCs call the [PunRPC] methods
// of the view's object, and network instantiation copies the prefab the host registered at that
// path (Host.Prefab).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Photon.Pun
{
    public enum RpcTarget
    {
        All,
        AllBuffered
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute
    {
    }

    public static class PhotonNetwork
    {
        internal static readonly List<MonoBehaviourPunCallbacks> callbacks = new List<MonoBehaviourPunCallbacks>();
        internal static List<Player> players;
        internal static Player master;
        internal static string roomName;
        internal static int lastViewId, lastActor;
        static bool offline;

        public static bool OfflineMode
        {
            get { return offline; }
            set
            {
                offline = value;
                if (value) Raise(c => c.OnConnectedToMaster());
            }
        }

        public static Player LocalPlayer { get; internal set; }
        public static bool IsMasterClient => players != null ? master == LocalPlayer : offline;
        public static int CountOfPlayers => players?.Count ?? 0;
        public static Player[] PlayerList => players?.OrderBy(p => p.actorNumber).ToArray() ?? new Player[0];

        public static string NickName
        {
            get { return LocalPlayer.NickName; }
            set { LocalPlayer.NickName = value; }
        }

        internal static void Raise(Action<MonoBehaviourPunCallbacks> callback)
        {
            foreach (MonoBehaviourPunCallbacks target in callbacks.ToList()) callback(target);
        }

        static bool Ready(string operation)
        {
            if (offline) return true;
            Debug.LogError(operation + " failed. Client is not on Master Server or not yet ready to call operations.", null);
            return false;
        }

        public static bool CreateRoom(string roomName) => CreateRoom(roomName, null);

        /// <summary>
        /// roomOptions is ignored, so MaxPlayers sets no limit here, unlike PUN.
        /// </summary>
        public static bool CreateRoom(string roomName, RoomOptions roomOptions) =>
            EnterRoom("CreateRoom", roomName, (c, message) => c.OnCreateRoomFailed(-3, message));

        public static bool JoinRoom(string roomName) =>
            EnterRoom("JoinRoom", roomName, (c, message) => c.OnJoinRoomFailed(-3, message));

        // Offline, creating and joining both open a room of one, with the local player as master;
        // either fails while already in a room.
        static bool EnterRoom(string operation, string name, Action<MonoBehaviourPunCallbacks, string> failed)
        {
            if (!Ready(operation)) return false;
            if (players != null)
            {
                Raise(c => failed(c, "Operation not allowed in current state: already in room " + roomName));
                return false;
            }
            roomName = string.IsNullOrEmpty(name) ? Guid.NewGuid().ToString() : name;
            players = new List<Player> { LocalPlayer };
            master = LocalPlayer;
            Raise(c => c.OnJoinedRoom());
            return true;
        }

        public static bool LeaveRoom() => LeaveRoom(true);

        public static bool LeaveRoom(bool becomeInactive)
        {
            if (players == null)
            {
                Debug.Log("PhotonNetwork.LeaveRoom() was called while not in a room.");
                return false;
            }
            players = null;
            master = null;
            Raise(c => c.OnLeftRoom());
            return true;
        }

        public static void Disconnect()
        {
            players = null;
            master = null;
            offline = false;
            Raise(c => c.OnDisconnected(DisconnectCause.DisconnectByClientLogic));
        }

        public static void LoadLevel(int levelNumber) => SceneManager.LoadScene(levelNumber);

        public static void LoadLevel(string levelName) => SceneManager.LoadScene(levelName);

        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation) =>
            Instantiate(prefabName, position, rotation, 0, null);

        // The copy's views get new ids, the local owner and the data before it wakes.
        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
        {
            if (players == null)
            {
                Debug.LogError("PhotonNetwork.Instantiate() can only instantiate objects when the client is in a room.", null);
                return null;
            }
            if (!Engine.prefabs.TryGetValue(prefabName, out GameObject prefab))
            {
                Debug.LogError("Failed to Load \"" + prefabName + "\": no prefab is registered at that path.", null);
                return null;
            }
            GameObject copy = Engine.Copy(prefab, null, out _);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (PhotonView view in copy.SelfAndChildren(false).SelectMany(g => g.components.OfType<PhotonView>()))
            {
                view.viewId = LocalPlayer.actorNumber * 1000 + ++lastViewId;
                view.owner = LocalPlayer;
                view.data = data;
            }
            Engine.Activate(copy);
            return copy;
        }

        /// <summary>
        /// Destroys locally with no ownership or master check, unlike PUN, which refuses objects
        /// this client does not control.
        /// </summary>
        public static void Destroy(GameObject targetGo) => UnityEngine.Object.Destroy(targetGo);

        internal static void Reset()
        {
            callbacks.Clear();
            players = null;
            master = null;
            offline = false;
            lastViewId = 0;
            lastActor = 1;
            LocalPlayer = new Player(1);
        }

        static PhotonNetwork()
        {
            Reset();
        }
    }

    public class PhotonView : Component
    {
        internal int viewId;
        internal Player owner;
        internal object[] data;

        public int ViewID => viewId;
        public object[] InstantiationData => data;

        // A scene view belongs to the master client.
        public Player Owner => owner ?? PhotonNetwork.master ?? PhotonNetwork.LocalPlayer;
        public bool IsMine => owner != null ? owner == PhotonNetwork.LocalPlayer : PhotonNetwork.OfflineMode;

        public static PhotonView Find(int viewID) =>
            Engine.Live().SelectMany(g => g.components.OfType<PhotonView>()).FirstOrDefault(v => v.viewId == viewID);

        // Host call: hands the view to another player, such as one from Host.AddPlayer.
        public void TransferOwnership(Player newOwner) => owner = newOwner;

        // Every target used (All, AllBuffered) includes this client, so the method runs here now.
        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            // The target is ignored: AllBuffered stores nothing for players who join later, unlike
            // PUN.
            bool found = false;
            foreach (MonoBehaviour mb in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                foreach (MethodInfo method in RpcMethods(mb.GetType(), methodName, parameters.Length))
                {
                    found = true;
                    Engine.Invoke(mb, method, parameters);
                }
            }
            if (!found)
            {
                Debug.LogError("PhotonView with ID " + viewId + " has no [PunRPC] method \"" + methodName + "\" that takes " + parameters.Length + " argument(s).", this);
            }
        }

        static IEnumerable<MethodInfo> RpcMethods(Type type, string name, int count)
        {
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.IsDefined(typeof(PunRPC)) && m.GetParameters().Length == count).ToList();
                if (found.Count > 0) return found;
            }
            return Enumerable.Empty<MethodInfo>();
        }
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnEnable() => PhotonNetwork.callbacks.Add(this);
        public virtual void OnDisable() => PhotonNetwork.callbacks.Remove(this);
        public virtual void OnConnectedToMaster() { }
        public virtual void OnDisconnected(DisconnectCause cause) { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnLeftRoom() { }
        public virtual void OnMasterClientSwitched(Player newMasterClient) { }
        public virtual void OnCreateRoomFailed(short returnCode, string message) { }
        public virtual void OnJoinRoomFailed(short returnCode, string message) { }
        public virtual void OnRoomListUpdate(List<RoomInfo> roomList) { }
        public virtual void OnPlayerEnteredRoom(Player newPlayer) { }
        public virtual void OnPlayerPropertiesUpdate(Player targetPlayer, ExitGames.Client.Photon.Hashtable changedProps) { }
    }
}

// Named only in using lines; a namespace needs a type to exist in an assembly.
namespace Photon.Chat
{
    internal static class Namespace
    {
    }
}

namespace UnityEngine
{
    public static partial class Host
    {
        static partial void ResetPhoton() => Photon.Pun.PhotonNetwork.Reset();

        // Another client's player joins the room (OnPlayerEnteredRoom).
        public static Player AddPlayer(string nickName)
        {
            var player = new Player(++Photon.Pun.PhotonNetwork.lastActor) { NickName = nickName };
            Photon.Pun.PhotonNetwork.players.Add(player);
            Photon.Pun.PhotonNetwork.Raise(c => c.OnPlayerEnteredRoom(player));
            return player;
        }

        // The room's master client changes (OnMasterClientSwitched).
        public static void SetMaster(Player player)
        {
            Photon.Pun.PhotonNetwork.master = player;
            Photon.Pun.PhotonNetwork.Raise(c => c.OnMasterClientSwitched(player));
        }
    }
}
