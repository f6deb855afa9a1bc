/*
 * Sets the 1_zone_rotating_Wall bool when the local player enters holding exactly one
 * RUBIN_Pre_opener_key. The RPC also disables the trigger and takes one from that static count on
 * each client.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger6_Under_red_preOpener : MonoBehaviour
{
    [SerializeField] private Animator animator1;


    public AudioSource audiosource;

    

    public PhotonView PV;



    void Start()
    {
        animator1.ResetTrigger("1_zone_rotating_Wall");
        GetComponent<BoxCollider>().enabled = true;

    }

    void OnTriggerEnter(Collider other)
    {

        if (PlayerController.IsLocalPlayer(other) && PlayerStats.RUBIN_Pre_opener_key == 1)
        {
            PV.RPC("TRIGGER22", RpcTarget.All);
            audiosource.Play();

        }

    }
    [PunRPC] //RPC
    public void TRIGGER22()
    {
        animator1.SetBool("1_zone_rotating_Wall", true);
        GetComponent<BoxCollider>().enabled = false;
        // Each receiving client subtracts one from its own count; for the sender that takes it
        // from 1 to 0.
        PlayerStats.RUBIN_Pre_opener_key--;
    }

}
