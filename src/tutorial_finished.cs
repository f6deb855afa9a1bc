/*
 * Ends the tutorial when the player enters. It shows "YOU FINISHED TUTORIAL", and waiter1 sets
 * PauseMenu_tutorial's quitting flag, waits 2 s, hides the text, shows the cursor and loads
 * "Loading_Scene" through Photon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;


public class tutorial_finished : MonoBehaviourPunCallbacks
{
    public TextMeshProUGUI text;
    /// <summary>
    /// Clearing the static flag here lets the finish trigger work again each time this scene
    /// starts.
    /// </summary>
    public void Start()
    {   PauseMenu_tutorial.isQuitingFromGame_with_Button_TUT = false;
    }
    public void OnTriggerEnter(Collider other)
    {
        // Only the tutorial's player (tagged "Player") ends the tutorial, once: waiter1 sets the flag.
        if (!other.CompareTag("Player") || PauseMenu_tutorial.isQuitingFromGame_with_Button_TUT) return;
        text.enabled=true;
        text.text="YOU FINISHED TUTORIAL";
        StartCoroutine(waiter1());
    }

      IEnumerator waiter1()
    {   
        // Set before the wait, so entries during the 2 s are already rejected by the check in
        // OnTriggerEnter.
        PauseMenu_tutorial.isQuitingFromGame_with_Button_TUT = true;
        yield return new WaitForSeconds(2.0f);
        text.enabled=false;
        Cursor.visible = true;
        PhotonNetwork.LoadLevel("Loading_Scene");
    }    
}
