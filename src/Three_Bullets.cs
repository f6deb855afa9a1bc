/*
 * Pickup whose trigger, when the local player enters it, sends a non-buffered Bullet RPC to
 * everyone. The owning client then disables the trigger, plays the sound and network-destroys the
 * object after 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class Three_Bullets : MonoBehaviour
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
            PV.RPC("Bullet", RpcTarget.All);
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
