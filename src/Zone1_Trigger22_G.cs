/*
 * Key-gated door: only the local player's collider, holding at least one RUBIN_Pre_opener_key,
 * sends the RPC. The RPC raises a wall, starts a rotating wall and turns off the trigger on every
 * client.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger22_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    public AudioSource audiosource;

    public PhotonView PV;


    private void Start()
    {
        animator1.ResetTrigger("1_zone_rotating_Wall");
        animator2.ResetTrigger("A_Wall_Up");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.RUBIN_Pre_opener_key >= 1)
        {
            PV.RPC("TRIGGER22", RpcTarget.All);
            audiosource.Play();
        } else { return; }

    }


    [PunRPC]
    public void TRIGGER22()
    {
        animator2.SetBool("A_Wall_Up", true);
        animator1.SetBool("1_zone_rotating_Wall", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // This runs on every client that receives the RPC, so each one subtracts one from its own
        // static key count, whether or not it was the client that entered.
        PlayerStats.RUBIN_Pre_opener_key -= 1;
    }
}
