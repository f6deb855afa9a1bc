/*
 * Lowers one wall and raises another on every client when any collider enters, with no item check.
 * Start clears both animator triggers and arms the BoxCollider. The RPC sets both bools and
 * disables the collider, so later entries do nothing.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger23_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    public AudioSource audiosource;

    public PhotonView PV;

    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Down");
        animator2.ResetTrigger("A_Wall_Up");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER22", RpcTarget.All);
        audiosource.Play();
    }
    
    [PunRPC]
    public void TRIGGER22()
    {
        animator1.SetBool("A_Wall_Down", true);
        animator2.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
