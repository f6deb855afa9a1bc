/*
 * Any collider entering sends TRIGGER12 to all clients and plays the sound locally. The RPC starts
 * the wall-moving animation, disables the collider and destroys this object ten seconds later on
 * each client.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger12_G : MonoBehaviour
{

    [SerializeField] private Animator animator;

    public AudioSource audiosource;

    public PhotonView PV;

    void OnTriggerEnter(Collider other)
    {


        PV.RPC("TRIGGER12", RpcTarget.All);

        audiosource.Play();
     

    }
    [PunRPC]
    public void TRIGGER12()
    {

        animator.SetBool("Moving_Wall_Forward_to_Right", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
       
        Destroy(gameObject, 10);


    }
}
