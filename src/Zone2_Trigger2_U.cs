using UnityEngine;
using Photon.Pun;


/// <summary>
/// Raises a wall on every client when the local player enters while holding at least one
/// EMERALD_Pre_opener_key. The entering client plays the sound and sends TRIGGER2_U. That RPC
/// raises the wall, disables the trigger and spends a key.
/// </summary>
public class Zone2_Trigger2_U : MonoBehaviour
{

    [Header("TOPAZ_CAT_PODIUM_OBTAINER")]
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
            PV.RPC("TRIGGER2_U", RpcTarget.All);
            audiosource.Play();
          
        }
    }

    [PunRPC]
    public void TRIGGER2_U()
    {
     
        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // The RPC reaches all clients, so each one lowers its own static key count by one.
        PlayerStats.EMERALD_Pre_opener_key--;

    }
}
