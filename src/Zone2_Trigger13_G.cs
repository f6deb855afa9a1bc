/*
 * Raises two walls for all players but ignores entries for the first 5 seconds after Start. A
 * coroutine sets trigger_active after that delay; a later entry sends TRIGGER14, which sets
 * A_Wall_Up on both animators and disables the box trigger everywhere.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone2_Trigger13_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;

    

    public AudioSource audiosource1;

    public PhotonView PV;

    private bool trigger_active;

    void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        animator2.ResetTrigger("A_Wall_Up");
        GetComponent<BoxCollider>().enabled = true;
        StartCoroutine(waiter());
    }

    void OnTriggerEnter(Collider other)
    {
        if (trigger_active)
        {
            PV.RPC("TRIGGER14", RpcTarget.All);
            audiosource1.Play();
        }
        
    }
    [PunRPC] //RPC
    public void TRIGGER14()
    {
        // trigger_active is never cleared in this class, so this second waiter only sets it true
        // again after 5 seconds.
        StartCoroutine(waiter());
        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Up", true);
        GetComponent<BoxCollider>().enabled = false;
    }

    private IEnumerator waiter()
    {
        yield return new WaitForSeconds(5);
        trigger_active = true;
    }

}
