using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises one wall on all clients when anything enters this trigger. Entry plays the sound locally
/// and broadcasts TRIGGER3_U. The RPC lifts the wall and disables the box collider on each client,
/// so the trigger fires once.
/// </summary>
public class Zone2_Trigger3_U : MonoBehaviour
{
    [Header("DOOR_OPENER")]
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
        PV.RPC("TRIGGER3_U", RpcTarget.All);
        audiosource.Play();
    }

    [PunRPC]
    public void TRIGGER3_U()
    {
        
        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        
    }
}
