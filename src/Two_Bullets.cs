/*
 * Pickup that, when the local player enters its trigger, sends a buffered Bullet RPC to all
 * clients. The owner disables the trigger, plays the sound and network-destroys the object after
 * 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class Two_Bullets : MonoBehaviourPunCallbacks
{
    public AudioSource audiosource;
    PhotonView PV;
    void Start()
    {
        PV = GetComponent<PhotonView>();
    }
    private void OnTriggerEnter(Collider col)
    {
        if (PlayerController.IsLocalPlayer(col))
        {
            // AllBuffered also replays the call to clients that join later.
            PV.RPC("Bullet", RpcTarget.AllBuffered);
        }
    }
    [PunRPC]
    void Bullet()
    {
        if(PV.IsMine)
        {
            BoxCollider trigger = gameObject.GetComponent<BoxCollider>();
            trigger.enabled = false;
            audiosource.Play();
            StartCoroutine(waiter());
        }
    }
    IEnumerator waiter()
    {
        yield return new WaitForSeconds(0.5f);
        PhotonNetwork.Destroy(gameObject);
    }
}
