using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises two walls, one after the other, on all clients after anything enters the trigger. The
/// entering client plays both audio sources at once and broadcasts TRIGGER6. Each client raises the
/// first wall immediately and starts a coroutine that raises the second one later.
/// </summary>
public class Zone2_Trigger6_G : MonoBehaviour
{
    [SerializeField]
    private Animator animator1;

    [SerializeField]
    private Animator animator2;



    public AudioSource audiosource;
    public AudioSource audiosource1;
    public PhotonView PV;

    private void Start()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        animator1.ResetTrigger("A_Wall_Up");
        animator2.ResetTrigger("A_Wall_Up");
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER6", RpcTarget.All);
        audiosource.Play();
        audiosource1.Play();
    }

    [PunRPC]
    public void TRIGGER6()
    {
        // The coroutine starts before the collider is disabled and keeps running after this method
        // returns.
        StartCoroutine(waiter());
        gameObject.GetComponent<BoxCollider>().enabled = false;
        animator1.SetBool("A_Wall_Up", true);
    }
    
    IEnumerator waiter()
    {
        // This suspends for 1.5 seconds of scaled game time, so with Time.timeScale at 0.5 the
        // second wall rises about 3 real seconds after the first.
        yield return new WaitForSeconds(1.5f);
        animator2.SetBool("A_Wall_Up", true);
    }
}
