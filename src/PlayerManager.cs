/*
 * Spawns this client's networked PlayerController and respawns it on death. Only the owning client
 * creates a controller. The spawn point index comes from Launcher.myNumberInRoom, so players who
 * joined at different times start at different SpawnManager points. Die destroys the controller,
 * lowers the shared life count, respawns at once and then freezes movement for seven seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using Hashtable = ExitGames.Client.Photon.Hashtable;


public class PlayerManager : MonoBehaviour

{
    public static PlayerManager Instance;

    PhotonView PV;


    public GameObject controller;


    public static PlayerManager LocalInstance;
   void Awake()
    {
        PV = GetComponent<PhotonView>();

        // Only the copy this client owns becomes LocalInstance; remote copies leave it alone.
        if (PV.IsMine) 
        {
            LocalInstance = this;





        
        }

    }


    void Start()
    {
        if (PV.IsMine)
        {
            CreateController();
        }





    }



    public void CreateController()
    {



        int childIndex = Launcher.myNumberInRoom;
        // spawnpoints must have more entries than myNumberInRoom, or this indexing throws.
        Transform spawnpoint = SpawnManager.Instance.spawnpoints[childIndex].transform;
        // The manager's view ID is passed as instantiation data to every client's copy of the
        // controller.
        controller = PhotonNetwork.Instantiate(System.IO.Path.Combine("PhotonPrefabs", "PlayerController"), spawnpoint.transform.position, spawnpoint.transform.rotation, 0, new object[] { PV.ViewID } );
    }




    public void Die()
    {
        PhotonNetwork.Destroy(controller);
        PlayerController.PlayerLifeCount--;
        CreateController();

        StartCoroutine(Victim());
        Debug.Log("Die");
    }



    IEnumerator Victim()
    {
        PlayerController.walkSpeed = 0f;
        PlayerController.sprintSpeed = 0f;
        PlayerController.iswalking = true;

        PlayerController.jumpForce = 0f;

        PlayerController._jumpSoundBlocker = true;



        // After seven seconds the values are set to fixed numbers (3, 6 and 350), not to whatever
        // they held before.
        yield return new WaitForSeconds(7f);
        PlayerController.walkSpeed = 3f;
        PlayerController.sprintSpeed = 6f;
        PlayerController.jumpForce = 350f;

        PlayerController.iswalking = false;
        PlayerController._jumpSoundBlocker = false;
    }
}
