using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises one wall and lowers another on all clients when anything enters this trigger. The
/// entering client plays the sound and broadcasts TRIGGER5. The RPC first disables the collider,
/// then sets both animator bools, so the trigger cannot fire again.
/// </summary>
public class Zone2_Trigger5_G : MonoBehaviour
{
    [SerializeField]
    private Animator animator1;

    [SerializeField]
    private Animator animator2;

    public AudioSource audiosource1;
    public PhotonView PV;
    public GameObject gameobject;

    private void Start()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        animator1.ResetTrigger("A_Wall_Up");
        animator2.ResetTrigger("A_Wall_Down");
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER5", RpcTarget.All);
        audiosource1.Play();
    }

    [PunRPC]
    public void TRIGGER5()
    {
        gameObject.GetComponent<BoxCollider>().enabled = false;
        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Down", true);
    }
}
