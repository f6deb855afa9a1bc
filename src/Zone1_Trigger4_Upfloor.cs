/*
 * Any entry sends TRIGGER_4_UPFLOOR to every client and plays the sound on the sender. Each client
 * then sets the 1_zone_UpFloor_Door animator bool and disables the box trigger, so it fires once.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger4_Upfloor : MonoBehaviour
{
    [SerializeField] private Animator animator1;

    

    public AudioSource audiosource;

    public PhotonView PV;

    

    void Start()
    {
        animator1.ResetTrigger("1_zone_UpFloor_Door");
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER_4_UPFLOOR", RpcTarget.All);
        audiosource.Play();
    }
    [PunRPC] //RPC
    public void TRIGGER_4_UPFLOOR()
    {

        animator1.SetBool("1_zone_UpFloor_Door", true);
        GetComponent<BoxCollider>().enabled = false;
    }

}
