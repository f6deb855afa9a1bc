/*
 * Raises one wall and lowers another on all clients when anything enters while the local
 * PlayerStats.yellowrune is at least 1. The count is only checked and never lowered. Two private
 * flags keep one entry from broadcasting Z3_TRIGGER_3 twice.
 */
using UnityEngine;
using Photon.Pun;

public class Zone3_Trigger3_G : MonoBehaviour
{

    [SerializeField]
    private Animator animator1;

    [SerializeField]
    private Animator animator2;


    public AudioSource audiosource;
    public PhotonView PV;
    public Collider collider1;

    private bool collider_1 = true;

    public Collider collider2;

    private bool collider_2 = true;
    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        animator2.ResetTrigger("A_Wall_Down");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {

        // With yellowrune at 0 the method goes straight to the else branch and returns without any
        // RPC or sound.
        if (PlayerStats.yellowrune >= 1)
        {
            // On the first entry collider_1 is true, so this branch fires and clears collider_2.
            // That keeps the second branch from firing again in the same call.
            if (collider_1 == true)
            {
                PV.RPC("Z3_TRIGGER_3", RpcTarget.All);
                audiosource.Play();
                collider_2 = false;
            }

            if (collider_2 == true)
            {
                PV.RPC("Z3_TRIGGER_3", RpcTarget.All);
                audiosource.Play();
                collider_1 = false;
            }
           
        }
        else
        {
            return;
        }
    }

    [PunRPC]
    public void Z3_TRIGGER_3()
    {
       
        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Down", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;

    }
}
