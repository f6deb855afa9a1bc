/*
 * Drives the Photon lobby menu: it forces offline mode at start, creates or joins rooms, and
 * rebuilds the room and player lists from Photon callbacks. Menus change through
 * MenuManager.Instance.OpenMenu. A request such as JoinRoom or LeaveRoom opens "loading", and the
 * matching callback later opens "error" or "title". When a room is joined, the count of other
 * players goes into the static myNumberInRoom, which PlayerManager reads to pick a spawn point.
 * Instance is set in Awake so that list items can call back into this object.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;
using System.Linq;




public class Launcher : MonoBehaviourPunCallbacks
{
    public static Launcher Instance;

    [SerializeField] TMP_InputField roomNameInputField;
    [SerializeField] TMP_Text errorText;
    [SerializeField] TMP_Text roomNameText;
    [SerializeField] Transform roomListContent;
    [SerializeField] GameObject roomListItemPrefab;

    [SerializeField] Transform playerListContent;
    [SerializeField] GameObject PlayerListItemPrefab;
    [SerializeField] GameObject startGameButton;


    private Player[] allPlyers;

    /// <summary>
    /// Static, so other scripts can read it without a Launcher reference and it keeps its value
    /// across scene loads.
    /// </summary>
    public static int myNumberInRoom;


    public int PlayerNumber;

    public TMP_Text you_are_offline_text;
    public GameObject you_are_offline_gameobj;

    void Awake()
    {
        Instance = this;




    }


    void Start()

    {
        // With offline mode on, Photon calls such as CreateRoom run locally without a server
        // connection.
        PhotonNetwork.OfflineMode = true;

        MenuManager.Instance.OpenMenu("MainMenu");
    }


    
    public override void OnConnectedToMaster()
    {
        Debug.Log("OnConnectedToMaster_online");
    }



    void OnPhotonRandomJoinFailed()

    {
        Debug.Log("OnPhotonRandomJoinFailed");




    }



    public void CreateRoom()
    {
        // Only the displayed label changes here; the CreateRoom call below still passes the
        // field's own text.
        if (string.IsNullOrEmpty(roomNameInputField.text))
        {
            roomNameText.text = "Single_Player_Room";
        }

        PhotonNetwork.CreateRoom(roomNameInputField.text, new RoomOptions { MaxPlayers = 6 });

        // Reads the player count Photon reports at the moment of the call, before the room-created
        // callback arrives.
        PlayerNumber = int.Parse(PhotonNetwork.CountOfPlayers.ToString());

        Debug.Log("Create_room _Online");


    }




    public override void OnDisconnected(Photon.Realtime.DisconnectCause cause)
    {
        Debug.Log("Disconnected!!");

    }


    public override void OnJoinedRoom()
    {


        // SINGLEPLAYER 
        roomNameText.text = "Single_Player_Room";


        Player[] _players = PhotonNetwork.PlayerList;

        // Old entries are removed first, so rebuilding the list on a rejoin does not duplicate
        // players.
        foreach (Transform child in playerListContent)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < _players.Count(); i++)
        {
            Instantiate(PlayerListItemPrefab, playerListContent).GetComponent<PlayerListItem>().SetUp(_players[i]);
        }

        allPlyers = PhotonNetwork.PlayerList;

        // Adds one for each other player, so the third player to join gets 2. It starts from 0.
        myNumberInRoom = 0;
        // The value is computed once, when this client joins; later arrivals do not change it for
        // players already in the room.
        foreach (Player p in allPlyers)
        {
            if (p != PhotonNetwork.LocalPlayer)
            {
                myNumberInRoom++;

            }
        }

        Debug.Log("myNumberInRoom: " + myNumberInRoom);



        // Only the master client sees the start button; OnMasterClientSwitched checks this again
        // when that role moves.
        startGameButton.SetActive(PhotonNetwork.IsMasterClient);

    }



    public override void OnMasterClientSwitched(Player newMasterClient)
    {
        startGameButton.SetActive(PhotonNetwork.IsMasterClient);

    }



    public override void OnCreateRoomFailed(short returnCode, string message)
    {
        errorText.text = "Room Creation Failed:" + message;
        MenuManager.Instance.OpenMenu("error");
        Debug.Log("OnCreateRoomFailed");

    }

    public void LeaveRoom()
    {
        MenuManager.Instance.OpenMenu("loading");
        PhotonNetwork.LeaveRoom(true);
    }


    public void JoinRoom(RoomInfo info)
    {
        // The loading menu opens first, so a failed join can replace it with the error menu.
        MenuManager.Instance.OpenMenu("loading");
        PhotonNetwork.JoinRoom(info.Name);
        Debug.Log("JoinRoom");
    }


    public override void OnJoinRoomFailed(short returnCode, string message)
    {
        base.OnJoinRoomFailed(returnCode, message);
        errorText.text = "Room Joining Failed:" + message;
        MenuManager.Instance.OpenMenu("error");
        Debug.Log("OnJoinRoomFailed");


    }




    public override void OnLeftRoom()
    {



        MenuManager.Instance.OpenMenu("title");


    }



    public override void OnRoomListUpdate(List<RoomInfo> roomList)


    {
        // roomList holds only the rooms that changed: their old items are replaced, and rooms
        // flagged RemovedFromList are dropped. The other items stay.
        foreach (Transform trans in roomListContent)
        {
            // Items are matched to rooms by name, so each item must hold the RoomInfo it was given
            // in SetUp.
            if (roomList.Any(r => r.Name == trans.GetComponent<RoomListItem>().info.Name)) Destroy(trans.gameObject);
        }



        for (int i = 0; i < roomList.Count; i++)
        {
            // These rooms are skipped after the destroy loop, so a removed room loses its item and
            // gets no new one.
            if (roomList[i].RemovedFromList) continue;
            Instantiate(roomListItemPrefab, roomListContent).GetComponent<RoomListItem>().SetUp(roomList[i]);
        }


    }


    public override void OnPlayerEnteredRoom(Player newPlayer)
    {
        // Adds one entry for each arrival on top of the list built in OnJoinedRoom.
        Instantiate(PlayerListItemPrefab, playerListContent).GetComponent<PlayerListItem>().SetUp(newPlayer);
        Debug.Log("OnPlayerEnteredRoom");
    }


    public void OfflineMode_For_SinglePlayer()
    {
        // Logs the bool that CreateRoom returns, which reports whether the request was queued, not
        // whether the room now exists.
        Debug.Log(PhotonNetwork.CreateRoom("Single_Player_Room"));
    }









}
