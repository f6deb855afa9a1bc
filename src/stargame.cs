/*
 * On start, hides the cursor and loads the scene at build index 1 through Photon.
 */
using UnityEngine;
using Photon.Pun;

public class stargame : MonoBehaviour
{

    public GameObject gameobject;
 
    void Start()
    {
        Debug.Log("gameStarting");
        Cursor.visible = false;
        PhotonNetwork.LoadLevel(1);
    }


}
