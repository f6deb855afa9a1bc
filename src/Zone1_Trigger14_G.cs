/*
 * Any collider entering sends TRIGGER14 to all clients and plays the sound locally. The RPC raises
 * two walls, disables the collider and schedules the object's removal after ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger14_G : MonoBehaviour
{

    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;

    public AudioSource audiosource;

    public PhotonView PV;



    void OnTriggerEnter(Collider other)
    {


        PV.RPC("TRIGGER14", RpcTarget.All);

        audiosource.Play();



    }
    [PunRPC]
    public void TRIGGER14()
    {
        // The coroutine starts before the ten-second Destroy below, and its 1.5-second wait ends
        // well inside that window, so animator2 still gets 6_1_Moving_Wall before the object is
        // gone.
        StartCoroutine(waiter());

        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Up", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;

 
        Destroy(gameObject, 10);

    }

    IEnumerator waiter()
    {
        //Wait for 1.5 seconds
        yield return new WaitForSeconds(1.5f);

        animator2.SetBool("6_1_Moving_Wall", true);



    }





}
