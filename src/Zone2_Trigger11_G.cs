/*
 * Raises a wall when the local player enters holding at least one TOPAZ_Pre_opener_key. The RPC
 * sets A_Wall_Up, disables the box trigger and takes one from that static count on every client.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone2_Trigger11_G : MonoBehaviour
{
    [Header("EMERALD_KEY_OBTAINER")]
    [SerializeField] private Animator animator1;

    

    public AudioSource audiosource;

    public PhotonView PV;

    void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.TOPAZ_Pre_opener_key >= 1)
        {
            PV.RPC("TRIGGER14", RpcTarget.All);
            audiosource.Play();
            
        return;
        }
    }
    [PunRPC] //RPC
    public void TRIGGER14()
    {
        animator1.SetBool("A_Wall_Up", true);
        GetComponent<BoxCollider>().enabled = false;
        // Runs on each receiver, so every client's own count drops by one, not just the sender's.
        PlayerStats.TOPAZ_Pre_opener_key--;
    }

}
