/*
 * Opens a wall when the local player enters this trigger while PlayerStats.EMERALD_Pre_opener_key
 * is at least 1. The sound plays only on the entering client. TRIGGER18 goes to every client,
 * which raises the wall and switches the trigger off.
 */
using UnityEngine;
using Photon.Pun;

public class Zone2_Trigger18_G : MonoBehaviour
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
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.EMERALD_Pre_opener_key >= 1)
        {
            PV.RPC("TRIGGER18", RpcTarget.All);
            audiosource1.Play();
        }
    }

    [PunRPC]
    public void TRIGGER18()
    {
        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // This runs on every client that receives the RPC, so each client's own static key count
        // drops by one.
        PlayerStats.EMERALD_Pre_opener_key--;

    }
}
