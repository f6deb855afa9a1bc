/*
 * Lowers a wall when the local player enters while PlayerStats.RUBIN_Pre_opener_key is exactly 1.
 * The RPC animates the wall, disables the trigger and sets that static count to 0 on every client.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger5_Under_red_preOpener : MonoBehaviour
{
    [SerializeField] private Animator animator1;


    public AudioSource audiosource;
    

    public PhotonView PV;



    void Start()
    {
        animator1.ResetTrigger("A_Wall_Down_10y");
        GetComponent<BoxCollider>().enabled = true;

    }

    void OnTriggerEnter(Collider other)
    {
        
         // Another player's avatar entering on this client sends nothing, and a count of 2 fails
         // the == 1 check.
         if (PlayerController.IsLocalPlayer(other) && PlayerStats.RUBIN_Pre_opener_key == 1)
        {
            PV.RPC("TRIGGER5_under", RpcTarget.All);
            audiosource.Play();

        }
        
    }
    [PunRPC] //RPC
    public void TRIGGER5_under()
    {
        animator1.SetBool("A_Wall_Down_10y", true);
        GetComponent<BoxCollider>().enabled = false;
        PlayerStats.RUBIN_Pre_opener_key = 0;
    }

}
