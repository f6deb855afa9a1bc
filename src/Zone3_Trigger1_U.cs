using UnityEngine;
using Photon.Pun;

public class Zone3_Trigger1_U : MonoBehaviour
{
    [SerializeField]
    private Animator animator1;
    public AudioSource audiosource;

    public PhotonView PV;

    /// <summary>
    /// Lowers a wall by the A_Wall_Down_10y animation when the local player enters while holding at
    /// least one TOPAZ_Pre_opener_key. The entering client plays the sound and broadcasts
    /// Z3_TRIGGER_U1.
    /// </summary>
    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Down_10y");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.TOPAZ_Pre_opener_key >= 1)
        {
            PV.RPC("Z3_TRIGGER_U1", RpcTarget.All);
            audiosource.Play();
        }
    }

    [PunRPC]
    public void Z3_TRIGGER_U1()
    {

        animator1.SetBool("A_Wall_Down_10y", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // This runs on every client, so each client's static TOPAZ count drops by one.
        PlayerStats.TOPAZ_Pre_opener_key--;
    }
}
