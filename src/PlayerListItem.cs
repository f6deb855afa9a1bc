using Photon.Realtime;
using TMPro;
using UnityEngine;

public class PlayerListItem : MonoBehaviour
{
    [SerializeField] TMP_Text text;

    /// <summary>
    /// Shows the player's nickname in the room's player list.
    /// </summary>
    public void SetUp(Player _player)
    {
        text.text = _player.NickName;
    }
}
