using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises a wall when the local player enters with at least one EMERALD_Pre_opener_key. The
/// entering client plays the sound and broadcasts TRIGGER4_U. Each client then raises the wall,
/// shuts the trigger and lowers its key count.
/// </summary>
public class Zone2_Trigger4_U : MonoBehaviour
{

    [Header("EMERALD_KEY_OBTAINER")]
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
            PV.RPC("TRIGGER4_U", RpcTarget.All);
            audiosource.Play();
        }
    }

    [PunRPC]
    public void TRIGGER4_U()
    {

        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // Each client lowers its own static count, because RpcTarget.All runs this method on every
        // client.
        PlayerStats.EMERALD_Pre_opener_key--;

    }
}
