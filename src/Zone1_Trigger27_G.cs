/*
 * When a collider enters, an RPC on all clients turns on gravity for the rigidbody and disables
 * this collider. A sound plays after one second, and gravity switches off again afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
public class Zone1_Trigger27_G : MonoBehaviour
{
    public AudioSource audiosource;
    public PhotonView PV;
    public Rigidbody RB; public BoxCollider collider_box;
    void Start()
    {
        collider_box.GetComponent<BoxCollider>().enabled = true;
        // Gravity starts off so the body stays in place until the RPC runs.
        RB.useGravity = false;
    }
    void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER27", RpcTarget.All);
    }
    [PunRPC]
    public void TRIGGER27()
    {
        RB.useGravity = true;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        StartCoroutine(waiter());
    }
    IEnumerator waiter()
    {
        yield return new WaitForSeconds(1.0f);
        audiosource.Play();
        yield return new WaitForSeconds(3.0f);
        // Gravity switches off 4 seconds after the RPC (1 + 3).
        RB.useGravity = false;
    }
}
