using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises a wall on all clients when anything enters this trigger. The entering client plays the
/// sound and broadcasts Z3_TRIGGER_9, which lifts the wall and disables the box collider on every
/// client.
/// </summary>
public class Zone3_Trigger9_G : MonoBehaviour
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
        PV.RPC("Z3_TRIGGER_9", RpcTarget.All);
        audiosource.Play();
    }

    [PunRPC]
    public void Z3_TRIGGER_9()
    {
        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
