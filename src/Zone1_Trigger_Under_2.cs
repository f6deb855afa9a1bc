/*
 * Lowers three walls for all players on entry. The RPC drops the first two at once and the third
 * 1.5 seconds later through a coroutine that runs on each client. The box trigger is disabled only
 * on the entering client.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger_Under_2 : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    [SerializeField] private Animator animator3;


    public AudioSource audiosource;

    

    public PhotonView PV;



    void Start()
    {
        animator1.ResetTrigger("A_Wall_Down_10y");
        animator2.ResetTrigger("A_Wall_Down_10y");
        animator3.ResetTrigger("A_Wall_Down_10y");
    }

    void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER_U2", RpcTarget.All);
        audiosource.Play();
        GetComponent<BoxCollider>().enabled = false;
    }
    [PunRPC] //RPC
    public void TRIGGER_U2()
    {

        animator1.SetBool("A_Wall_Down_10y", true);
        animator2.SetBool("A_Wall_Down_10y", true);
        
        StartCoroutine(waiter());
        
    }
    /// <summary>
    /// Started on each client when the RPC arrives, so the 1.5 second delay counts from that
    /// client's receipt, not from the sender's entry.
    /// </summary>
    private IEnumerator waiter()
    {
        yield return new WaitForSeconds(1.5f);
        animator3.SetBool("A_Wall_Down_10y", true);
    }
}
