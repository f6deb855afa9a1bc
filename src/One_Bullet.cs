using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

/// <summary>
/// Pistol ammo pickup. This client's own player touching it takes the bullet and removes it for
/// everyone.
/// </summary>
public class One_Bullet : MonoBehaviourPunCallbacks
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
            PlayerController.Pistol_Ammo = PlayerController.Pistol_Ammo + 1;
            // AllBuffered keeps the call on the server so players who join later also see the
            // pickup taken.
            PV.RPC("Bullet", RpcTarget.AllBuffered);
        }
    }
    [PunRPC]
    void Bullet()
    {
        // Only the owning client turns the pickup off, plays the sound and destroys the object.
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
        // The half-second delay lets the pickup sound play before the network destroy removes it.
        yield return new WaitForSeconds(0.5f);
        PhotonNetwork.Destroy(gameObject);
    }
}
