using UnityEngine;
using Photon.Pun;

/// <summary>
/// Lowers one wall and raises another for every client once anything enters the trigger. The
/// entering client plays the sound and broadcasts TRIGGER2. The RPC sets both animator bools.
/// </summary>
public class Zone2_Trigger2_G : MonoBehaviour
{
    [SerializeField]
    private Animator animator1;

    [SerializeField]
    private Animator animator2;



    public AudioSource audiosource;
    public PhotonView PV;

    private void Start()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        animator1.ResetTrigger("A_Wall_Down");
        animator2.ResetTrigger("A_Wall_Up");
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER2", RpcTarget.All);
        audiosource.Play();
    }

    [PunRPC]
    public void TRIGGER2()
    {
        animator1.SetBool("A_Wall_Down", true);
        animator2.SetBool("A_Wall_Up", true);
        // The collider is turned off inside the RPC, so every client stops reacting to later
        // entries, not just the sender.
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
