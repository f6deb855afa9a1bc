/*
 * Any entry sends TRIGGER18 to every client. Each client plays the sound, sets the mumy_turn bool
 * and disables the box trigger.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger5_Upfloor : MonoBehaviour
{
    [SerializeField] private Animator animator1;



    public AudioSource audiosource;

    public PhotonView PV;

    private int RanNum;

    void Start()
    {
        animator1.ResetTrigger("mumy_turn");
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER18", RpcTarget.All);
    }
    [PunRPC] //RPC
    public void TRIGGER18()
    {
        // Played inside the RPC, so every client hears it, not only the one that entered.
        audiosource.Play();

        animator1.SetBool("mumy_turn", true);
        GetComponent<BoxCollider>().enabled = false;
    }

}
