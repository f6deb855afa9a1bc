/*
 * Any entry sends TRIGGER17 to every client and plays audiosource1 on the sender. Each client then
 * sets A_Wall_Up on both animators and disables the box trigger, so the pair rises once for
 * everyone.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone2_Trigger17_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;


    public AudioSource audiosource1;

    public PhotonView PV;

    void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        animator2.ResetTrigger("A_Wall_Up");
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        
            PV.RPC("TRIGGER17", RpcTarget.All);
            audiosource1.Play();
            return;
        
    }
    [PunRPC] //RPC
    public void TRIGGER17()
    {
        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Up", true);
        GetComponent<BoxCollider>().enabled = false;
    }

}
