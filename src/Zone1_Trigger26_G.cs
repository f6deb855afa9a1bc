/*
 * Slides two walls apart, one right and one left, on all clients when any collider enters. Start
 * clears both animator triggers and arms the BoxCollider. The RPC sets the matching bools and
 * disables the collider, and the sound plays only on the client where the entry happened.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger26_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    public AudioSource audiosource;

    public PhotonView PV;

    private void Start()
    {
        animator1.ResetTrigger("1zone_Wall_Sliding_right_NF_2");
        animator2.ResetTrigger("1zone_Wall_Sliding_left_NF_2");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER26", RpcTarget.All);
        audiosource.Play();
    }
    

    [PunRPC]
    public void TRIGGER26()
    {
        animator1.SetBool("1zone_Wall_Sliding_right_NF_2", true);
        animator2.SetBool("1zone_Wall_Sliding_left_NF_2", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
