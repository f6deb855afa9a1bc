/*
 * One entry in the room list: SetUp stores the room and shows its name, and a click asks Launcher
 * to join that room.
 */
using TMPro;
using UnityEngine;

public class RoomListItem : MonoBehaviour
{
    [SerializeField] TMP_Text text;
    public Photon.Realtime.RoomInfo info;

    public void SetUp(Photon.Realtime.RoomInfo _info)
    {

        info = _info;
        text.text = _info.Name;
    }

    public void OnClick()
    {
        Launcher.Instance.JoinRoom(info);
        Debug.Log("Launcher.Instance.JoinRoom");


    }
}
