// Stand-in for Photon Realtime's player and room types and ExitGames' Hashtable, as the offline
// PUN stand-in uses them.
using System.Collections.Generic;
using Photon.Pun;

namespace Photon.Realtime
{
    public class Player
    {
        internal readonly int actorNumber;
        internal readonly ExitGames.Client.Photon.Hashtable properties = new ExitGames.Client.Photon.Hashtable();

        internal Player(int actorNumber)
        {
            this.actorNumber = actorNumber;
            NickName = "";
        }

        public string NickName { get; internal set; }

        // Merges the changes and tells every callback target.
        public bool SetCustomProperties(ExitGames.Client.Photon.Hashtable propertiesToSet)
        {
            foreach (KeyValuePair<object, object> change in propertiesToSet) properties[change.Key] = change.Value;
            PhotonNetwork.Raise(c => c.OnPlayerPropertiesUpdate(this, propertiesToSet));
            return true;
        }
    }

    public class RoomInfo
    {
        internal RoomInfo(string name, bool removedFromList)
        {
            Name = name;
            RemovedFromList = removedFromList;
        }

        public string Name { get; }
        public bool RemovedFromList { get; }
    }

    public class RoomOptions
    {
        public int MaxPlayers { get; set; }
    }

    public enum DisconnectCause
    {
        None,
        DisconnectByClientLogic
    }
}

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        // A missing key gives null rather than an exception.
        public new object this[object key]
        {
            get { return TryGetValue(key, out object value) ? value : null; }
            set { base[key] = value; }
        }
    }
}
