/*
 * Runs when the loading scene starts after a game. It sets every static key and rune count in
 * PlayerStats to zero, frees the cursor, tears down the room and chooses the result text from
 * EndGame.secondsLeft1. If at least 12 seconds were left and the player quit through either pause
 * menu's button, waiter loads scene 0 after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using UnityEngine.SceneManagement;
using TMPro;

public class Load_0_Scene : MonoBehaviourPunCallbacks
{
    public TextMeshProUGUI text;

    // Start is called before the first frame update
    void Start()
    {
        PlayerStats.TOPAZ_Pre_opener_key = 0;
        PlayerStats.RUBIN_Pre_opener_key = 0;
        PlayerStats.EMERALD_Pre_opener_key = 0;
        PlayerStats.SAPPHIRE_Pre_opener_key = 0;
        PlayerStats.GOLD_Pre_opener_key = 0;
        PlayerStats.DIAMOND_Pre_opener_key = 0;

        PlayerStats.TOPAZ_key = 0;
        PlayerStats.RUBIN_key = 0;
        PlayerStats.EMERALD_key = 0;
        PlayerStats.SAPPHIRE_key = 0;
        PlayerStats.GOLD_key = 0;
        PlayerStats.DIAMOND_key = 0;


        PlayerStats.blackrune = 0;
        PlayerStats.yellowrune = 0;
        PlayerStats.brownrune = 0;
        PlayerStats.bluerune = 0;
        PlayerStats.greenrune = 0;
        PlayerStats.whiterune = 0;

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        LeaveRoom();
        OnLeftRoom();


        Debug.Log("Loading_scene");



        // && binds tighter than ||, so this reads as (seconds at least 12 and quit from the game
        // pause menu) or (seconds at least 12 and quit from the tutorial pause menu).
        if (EndGame.secondsLeft1 >= 12 && PauseMenu.isQuitingFromGame_with_Button == true ||
            EndGame.secondsLeft1 >= 12 && PauseMenu_tutorial.isQuitingFromGame_with_Button_TUT == true) 
        {
            StartCoroutine(waiter());        
        }



        // Values from 11 up to, but not including, 12 match neither text check and leave the text
        // unchanged.
        if (EndGame.secondsLeft1 < 11) 
        {
            text.text = "YOU LOST IN THE PYRAMID...";
        }

        if (EndGame.secondsLeft1 >= 12 && END_DOOR_TABLETS.end_trap_defense_key == 1)
        {
            text.text = "YOU GOT OUT FROM THE PYRAMID";
        }
        Debug.Log("Endgame seconds left: " + EndGame.secondsLeft1);

    }





    public void OnDisconnectedFromMasterServer()
    {
        Debug.Log("Disconnected from server");

    }


    public void LeaveRoom()
    {
        // RoomManager survives scene loads, so it is destroyed here. The next RoomManager to start
        // then finds no Instance and keeps itself.
        Destroy(RoomManager.Instance.gameObject);

        PhotonNetwork.LeaveRoom();

        Destroy(PlayerManager.LocalInstance);

        PhotonNetwork.Disconnect();

        Debug.Log("Leave_room_online_Load_0_Scene");




    }



    public override void OnLeftRoom()


    {
        base.OnLeftRoom();
    }






    IEnumerator waiter()

    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(0);
        Debug.Log("LoadScene");


    }

    public void Load_MainMenu()
    {
        SceneManager.LoadScene(0);
    }

}
