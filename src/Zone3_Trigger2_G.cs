/*
 * Raises a wall on every client when anything enters this trigger. The entering client plays its
 * sound and broadcasts TRIGGER1, which lifts the wall and disables the box collider on each
 * client.
 */
using UnityEngine;
using Photon.Pun;

public class Zone3_Trigger2_G : MonoBehaviour
{

    [SerializeField]
    private Animator animator1;

    public AudioSource audiosource1;
    public PhotonView PV;

    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {

        
            PV.RPC("TRIGGER1", RpcTarget.All);
            audiosource1.Play();
        
    }

    [PunRPC]
    public void TRIGGER1()
    {
        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;

    }
}
