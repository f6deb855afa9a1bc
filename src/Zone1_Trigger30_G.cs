/*
 * Raises one wall for the room when the local player enters holding at least one
 * TOPAZ_Pre_opener_key. The RPC disables the trigger on every client.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger30_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    public AudioSource audiosource;

    public PhotonView PV;


    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.TOPAZ_Pre_opener_key >= 1)
        {
            PV.RPC("TRIGGER22", RpcTarget.All);
            audiosource.Play();
        } else { return; }

    }


    [PunRPC]
    public void TRIGGER22()
    {
        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // Each receiving client subtracts one from its own static count; a second key would still
        // let that client open a later gate.
        PlayerStats.TOPAZ_Pre_opener_key -= 1;
    }
}
