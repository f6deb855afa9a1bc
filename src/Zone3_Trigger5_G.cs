using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises a wall when the local player enters while holding at least one EMERALD_Pre_opener_key.
/// The entering client plays the sound and broadcasts Z3_TRIGGER_5 to all clients.
/// </summary>
public class Zone3_Trigger5_G : MonoBehaviour
{

    [SerializeField]
    private Animator animator1;



    public AudioSource audiosource;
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
            PV.RPC("Z3_TRIGGER_5", RpcTarget.All);
            audiosource.Play();

        }
    }

    [PunRPC]
    public void Z3_TRIGGER_5()
    {

        animator1.SetBool("A_Wall_Up", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;
        // This runs on each client that receives the RPC, so each one lowers its own static key
        // count by one.
        PlayerStats.EMERALD_Pre_opener_key--;
    }
}
