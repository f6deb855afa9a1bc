/*
 * Raises a wall when the local player enters holding at least one EMERALD_Pre_opener_key. The RPC
 * sets A_Wall_Up, disables the box trigger and takes one from that static count on every client.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone2_Trigger16_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;



    public AudioSource audiosource1;

    public PhotonView PV;

    void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        // Another player's avatar entering on this client sends nothing; a count of 0 also fails
        // the >= 1 check.
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.EMERALD_Pre_opener_key >= 1)
        {
            PV.RPC("TRIGGER14", RpcTarget.All);
            audiosource1.Play();
            
        return;
        }
    }
    [PunRPC] //RPC
    public void TRIGGER14()
    {
        animator1.SetBool("A_Wall_Up", true);
        GetComponent<BoxCollider>().enabled = false;
        PlayerStats.EMERALD_Pre_opener_key--;
    }

}
